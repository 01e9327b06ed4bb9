/*
 * Shows or hides the MeshRenderer of objects tagged Enviroment as they cross this trigger. The
 * object's own name selects its role: EnviromentController-On enables renderers on entry,
 * EnviromentController-Off disables them on exit, and any other name does nothing.
 */
using UnityEngine;

public class MeshOffOn : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (this.gameObject.name.Equals("EnviromentController-On"))
        {
            if (other.CompareTag("Enviroment"))
            {
                other.GetComponent<MeshRenderer>().enabled = true;
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (this.gameObject.name.Equals("EnviromentController-Off"))
        {
            if (other.CompareTag("Enviroment"))
            {
                other.GetComponent<MeshRenderer>().enabled = false;
            }
        }
    }
}
