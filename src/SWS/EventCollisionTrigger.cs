using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;

namespace SWS
{
	/// <summary>
	/// Easy way to trigger Unity Events by OnTrigger and OnCollision
	/// </summary>
	public class EventCollisionTrigger : MonoBehaviour 
	{
		#region varaibles

		//invoked on trigger event
		public UnityEvent myEvent;
		/// <summary>
		/// The flags are independent; with both set, a trigger entry and a collision each invoke
		/// myEvent.
		/// </summary>
		public bool onTrigger = true;
		public bool onCollision = true;

		#endregion

		#region core

		//listen for trigger
		void OnTriggerEnter(Collider other)
		{
			if(!onTrigger)
				return;

			//call when entered trigger
			myEvent.Invoke();
		}
		//handle collisions
		void OnCollisionEnter(Collision other)
		{
			if(!onCollision)
				return;

			myEvent.Invoke();
		}

		#endregion

		#region userFunctions

		//simple explosion example
		public void ApplyForce(int power)
		{
			Vector3 explosionPos = transform.position;
			float radius = 5.0f;
			//get overlapping units
			Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
			// The overlap includes this object's own collider if it has one.
			foreach (Collider hit in colliders)
			{
				//disable navmesh movement
				navMove unit = hit.GetComponent<navMove>();
				if(unit != null)
				{
					unit.Stop();
					// Objects with navMove are expected to also carry a NavMeshAgent; it is
					// switched off so the force can move the body.
					hit.GetComponent<NavMeshAgent>().enabled = false;
					// Made solid so the unit collides once physics moves it.
					hit.isTrigger = false;
				}

				//get rigidbody
				Rigidbody rb = hit.GetComponent<Rigidbody>();
				// Force is power at the centre, falling to zero at 5 units; an upwards modifier of
				// 100 lifts the bodies.
				if (rb != null)
					rb.AddExplosionForce(power, explosionPos, radius, 100f);
			}
		}
		#endregion
	}
}
