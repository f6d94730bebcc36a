using UnityEngine;

public class move : MonoBehaviour {

	public Transform target; // Bride position transform
	private float speed = 1.5f;

	public bool MoveBusIsAtStop = true;

	void Start()
	{
		this.GetComponent<Animator> ().SetBool ("IsWalk", true);
	}
	void Update () {
		if (MoveBusIsAtStop) {
			transform.LookAt(target);
			// At 1.5 units per second and 60 frames per second this is 0.025 units a frame;
			// MoveTowards never passes the target.
			float step = speed * Time.deltaTime; // calculate distance to move
			transform.position = Vector3.MoveTowards(transform.position, target.position, step);
                
		}
	}

	public void NewTarget(Transform ntarget) // script called from another script to move passengers out of bus
	{
		// Places the character at the bus door first, so every new walk starts from there.
		transform.position = GameObject.FindGameObjectWithTag ("BusDoor").transform.position;  
		this.GetComponent<Animator> ().SetBool ("IsWalk", true);
		target = ntarget;
		MoveBusIsAtStop = true;
       
	}

	public void PassengersWalk() // script called from another script to move passengers out of bus
	{
		target = GameObject.FindGameObjectWithTag ("BusDoor").transform; 
		this.GetComponent<Animator> ().SetBool ("IsWalk", true);
		MoveBusIsAtStop = true;
        
	}
	public void MoveBrideFinalStop(Transform ntarget)
	{
		target = ntarget;
		MoveBusIsAtStop = true;

	}
}
