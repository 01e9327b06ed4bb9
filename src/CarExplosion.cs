using UnityEngine;

public class CarExplosion : MonoBehaviour {
	// attach this script onto the car you want to explode
	// attach all the car's body parts on this script
	
	public GameObject CarBody;//指向车体本身
	public GameObject[] CarWheels;//指向车体车轮
	public GameObject[] Parts;//指向车身上其他部件比如发动机和其他内部组建部件，这些可以弹起来
	public GameObject ExplosionEffect;//爆炸特效的预设
	public bool explode;
	
	void Start () {
		Explode ();
	}
	private void Explode() {//爆炸函数
		Instantiate (ExplosionEffect, transform.position, Quaternion.identity);

		//车体本身
		CarBody.AddComponent<Rigidbody> ();//添加刚体
		// Unparenting lets each part move under its own physics instead of following the car's
		// transform.
		CarBody.transform.parent=null;//脱离父物体
		CarBody.GetComponent<Rigidbody> ().AddForce (CarBody.transform.up * 6, ForceMode.Impulse);//往y轴方向加力搞事情
		Destroy (CarBody, 5);//5秒后销毁体
		
		//设置车轮物件
		foreach (GameObject go in CarWheels) {
			go.AddComponent<Rigidbody>();//添加刚体
			go.AddComponent<BoxCollider> ();////添加碰撞体积
			go.transform.parent=null;//脱离父物体
			
			// Each wheel needs at least one child, or GetChild(0) throws.
			go.transform.GetChild(0).gameObject.SetActive(true);//启用车轮上的smoke预设
		
			go.GetComponent<Rigidbody> ().AddForce (go.transform.right * 20, ForceMode.Impulse);//往x轴方向加力搞事情
			
			Destroy(go, 5);//5秒后销毁轮子
		}

		 //设置车上其他部件
		foreach (GameObject go in Parts) {
			go.AddComponent<Rigidbody>();//添加刚体
			go.AddComponent<BoxCollider> ();////添加碰撞体积
			go.transform.parent=null;//脱离父物体
			
			go.GetComponent<Rigidbody> ().AddExplosionForce (0, go.transform.position, 0);//加力搞事情
			
			Destroy(go, 5);//5秒后销毁部件
		}
		
		// The car root is destroyed after the same 5 seconds as its detached parts.
		Destroy (this.gameObject, 5);//该物体5秒后销毁
	}
}
