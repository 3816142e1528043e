using UnityEngine;

public class MenuPiecesRotation : MonoBehaviour {
	
	private Transform MyTr;
	
	/// <summary>
	/// Start overwrites X, Y and Z, so values set in the Inspector never take effect.
	/// </summary>
	public float X;
	
	public float Y;
	
	public float Z;
	
	//Speed rotation.
	private float speed;
	
	// Use this for initialization
	void Start () {
		//Get the object transform.
		MyTr = transform;
		
		//Set random rotation axis values.
		X = Random.Range(-1.0f, 1.0f);
		Y = Random.Range(-1.0f, 1.0f);
		Z = Random.Range(-1.0f, 1.0f);

		// Degrees per second on an axis is that axis value times speed: X 0.5, speed 80 gives 40.
		speed = Random.Range(50.0f, 100.0f);
	}
	
	// Update is called once per frame
	void Update () {

		//Rotate around the axis.
		MyTr.Rotate(X * Time.deltaTime * speed, Y * Time.deltaTime * speed, Z * Time.deltaTime * speed);
	}
}
