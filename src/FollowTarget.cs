using UnityEngine;

public class FollowTarget : MonoBehaviour {

    Transform Target;
    public float Smoothing = 5; 
    // Use this for initialization
    void Start () {
        Target = GameObject.FindGameObjectWithTag(Tags.Player).transform;
    }
	
	// Update is called once per frame
	void Update () {
        // Camera sits 8 units above and 10 behind the player on z.
        Vector3 targetPosition = Target.position + new Vector3(0, 8, -10);
        // Moves a fraction of the gap each frame; at Smoothing 5 and 60 fps about 8%.
        transform.position = Vector3.Lerp(transform.position, targetPosition, Smoothing * Time.deltaTime);

    }
}
