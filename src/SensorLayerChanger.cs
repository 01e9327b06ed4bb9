/*
 * One second after each enable, looks for a child named "Player Sensor" and sets its layer to 2,
 * logging "NotFound!" if it is missing.
 */
using System.Collections;
using UnityEngine;

public class SensorLayerChanger : MonoBehaviour {
   public LayerMask layer;
   public GameObject sensor;
   string sensorName = "Player Sensor";

   void OnEnable(){
     StartCoroutine(ChangeLayerName());
   }

   IEnumerator ChangeLayerName(){
     yield return new WaitForSeconds(1f);
     // FindChild with a plain name matches only direct children, so a sensor nested deeper is not
     // found.
     if(gameObject.transform.FindChild(sensorName)){
         sensor = gameObject.transform.FindChild(sensorName).gameObject;
         sensor.layer = 2;
     }else{
         Debug.Log("NotFound!");
     }
   }
}
