using UnityEngine;

/// <summary>
/// Exposes an ArrowsHandler reference assigned in the inspector.
/// </summary>
public class TargetMapper : MonoBehaviour {

	public ArrowsHandler arrow;

	void Awake()
	{

	}

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable()
	{
	
	}

}
