/*
 * Returns an explosion to its pool five seconds after each activation.
 */
using UnityEngine;

public class ExplosionPutPool : MonoBehaviour {

	float lifeTimer = 5;

	void OnEnable(){
		lifeTimer = 5;
	}

	void Update(){
		lifeTimer -= Time.deltaTime;
		if (lifeTimer < 0) {
			ObjPool.instance.explosions.putObj (gameObject);
		}
	}

}
