/*
 * Reports every trigger entry and collision to Enter_MissionPunkt on the _MAIN object's
 * GameScript, passing this mission-point object and the other object.
 */
using System; using Boo.Lang; using Boo.Lang.Runtime; using UnityEngine; using UnityScript.Lang; 

[System.Serializable]
public class MP_Script : MonoBehaviour
{
    private object gameScript;
    public virtual void Start()
    {
        this.gameScript = GameObject.Find("_MAIN").GetComponent("GameScript");
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        UnityRuntimeServices.Invoke(this.gameScript, "Enter_MissionPunkt", new object[]{this.gameObject, other.gameObject}, typeof(MonoBehaviour));
    }

    public virtual void OnCollisionEnter(Collision colli)
    {
        // Only the collision path checks that GameScript was found before invoking.
        if (!RuntimeServices.EqualityOperator(this.gameScript, null))
            UnityRuntimeServices.Invoke(this.gameScript, "Enter_MissionPunkt", new object[]{this.gameObject, colli.gameObject}, typeof(MonoBehaviour));
    }

    public virtual void Main()
    {
    }
}
