// Stand-in for CameraFilterPack's bubble image effect: there is no renderer; the scripts only switch it on and off.
public class CameraFilterPack_Special_Bubble : UnityEngine.MonoBehaviour { }
