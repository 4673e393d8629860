/*
 * Calls Brake on the _MAIN object's Truck_Script whenever this body collides with an object named
 * pfeiler, and ignores all other collisions.
 */
using System; using Boo.Lang; using Boo.Lang.Runtime; using UnityEngine; using UnityScript.Lang; 

[System.Serializable]
public class LadungColliScript : MonoBehaviour
{
    private object scriptTruck;
    public virtual void Start()
    {
        // Looked up once, by type name, and reused for every collision.
        this.scriptTruck = GameObject.Find("_MAIN").GetComponent("Truck_Script");
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        string other_name = collision.transform.name;
        if (other_name == "pfeiler")
        {
            Debug.Log(RuntimeServices.op_Addition("Enter Ladung Colli: ", other_name));
            UnityRuntimeServices.Invoke(this.scriptTruck, "Brake", new object[0], typeof(MonoBehaviour));
        }
    }

    public virtual void Main()
    {
    }
}
