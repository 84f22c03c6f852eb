/*
 * Each frame collects every object tagged Enemy and picks the nearest one by squared distance.
 * Squared distance ranks them the same as true distance without a square root.
 */
using UnityEngine;

public class TargetEnemy : MonoBehaviour 
{
	public GameObject[] targetList;
	
	void Update()
    {
		targetList = GameObject.FindGameObjectsWithTag("Enemy");

        float mindist =  Mathf.Infinity;
       
        Transform curtarget = null;
        // With no enemies, curtarget stays null. On equal distances the first one found is kept,
        // because the test is strict.
        foreach (GameObject go in targetList) 
        {
           Vector3 pos = go.transform.position;
           float distance = (pos - transform.position).sqrMagnitude;
           if (distance < mindist) 
           {
               curtarget = go.transform;
               mindist = distance;
           }
        }
	}
}
