/*
 * Holds the shared object pools as a singleton. OnEnable sets instance and creates an empty Pool
 * for each kind, so every enable starts with empty lists. A Pool hands out its oldest stored
 * object and deactivates the ones returned to it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjPool : MonoBehaviour
{
    public static ObjPool instance
    {
        get;
        private set;
    }
    void OnEnable()
    {
        instance = this;
        mountains = new Pool();
        clouds = new Pool();
        enemies = new Pool();
        explosions = new Pool();
        stars = new Pool();
    }

    public Pool mountains;
    public Pool clouds;
    public Pool enemies;
    public Pool explosions;
    public Pool stars;

    void Start () {
	
	}

    public class Pool
    {
        List<GameObject> pool;

        public Pool()
        {
            pool = new List<GameObject>();
        }

        public void putObj(GameObject obj)
        {
            // Deactivating stops the object's Update and FixedUpdate. There is no duplicate check,
            // so an object put twice is listed twice.
            obj.SetActive(false);
            pool.Add(obj);
        }

        public void prnt()
        {
            Debug.Log("qqq");
        }

        public GameObject getObj()
        {
            if (pool.Count > 0)
            {
                // Oldest first. Activating runs OnEnable on the object's scripts, so the Move_
                // classes reinitialise before the caller sets the position.
                GameObject obj = pool[0];
                pool.RemoveAt(0);
                obj.transform.parent = null;
                obj.SetActive(true);
                return obj;
            }
            return null;
        }

    }
}
