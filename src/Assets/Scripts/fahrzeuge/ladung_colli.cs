using System; using Boo.Lang; using Boo.Lang.Runtime; using UnityEngine; using UnityScript.Lang; 

[System.Serializable]
public class LadungColliScript : MonoBehaviour
{
    private object scriptTruck;
    public virtual void Start()
    {
        this.scriptTruck = GameObject.Find("_MAIN").GetComponent("Truck_Script");
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        string text = collision.transform.name;
        if (text == "pfeiler")
        {
            Debug.Log(RuntimeServices.op_Addition("Enter Ladung Colli: ", text));
            UnityRuntimeServices.Invoke(this.scriptTruck, "Brake", new object[0], typeof(MonoBehaviour));
        }
    }

    public virtual void Main()
    {
    }
}
