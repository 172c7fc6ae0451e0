/*
 * Pushes nearby rigidbodies outward in repeated gusts, each ramping its force up over several
 * frames before scheduling the next.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WindSimulate : MonoBehaviour {
	
	float power;
	
	Collider[] colliders;
	Vector3 explosionPos;
	float radius = 5.0F;
	float next = 2;
	
	float multiply = 10;

	void Start ()
	{
		Invoke("Explosion", 5);
		explosionPos = transform.position;
		// Colliders within the 5-unit radius are gathered once here and reused by every gust.
		colliders = Physics.OverlapSphere (explosionPos, radius);
	}
	
	void Explosion()
	{
		multiply = Random.Range(5f, 10f);
		power = 0;
		
		StartCoroutine (ExplosionC());
	}
	
	IEnumerator ExplosionC()
	{
		float more = multiply / 4;
		float sumPower = multiply / 100;
		// With multiply 8 the force rises by 0.08 per frame up to 2, and the next gust comes 2
		// seconds later.
		while(power < more) {
			power += sumPower;
			foreach (Collider hit in colliders) {
				// A body destroyed since Start is skipped.
				Rigidbody rb = hit != null ? hit.GetComponent<Rigidbody> () : null;
				
				if (rb != null)
					rb.AddExplosionForce (power, explosionPos, radius, 3f);
			}
			yield return null;
		}
		
		NextExplosionM(more);
	}
	
	public void NextExplosionM(float nextExplosion)
	{
		Invoke("Explosion", nextExplosion);
	}

	public void CancelEplosion()
	{
		// Cancels only a pending gust; a ramp already running still schedules the next one when it
		// ends.
		CancelInvoke("Explosion");
	}
}
