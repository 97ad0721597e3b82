// Stand-in for Unity Standard Assets' FirstPersonController: walking and mouse look are not
// rebuilt; the scripts only switch it on and off.
namespace UnityStandardAssets.Characters.FirstPerson
{
    public class FirstPersonController : UnityEngine.MonoBehaviour { }
}
