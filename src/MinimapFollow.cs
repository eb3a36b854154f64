using UnityEngine;

public class MinimapFollow : MonoBehaviour {

    Transform _playerTf;
    // Use this for initialization
    void Start () {
        _playerTf = GameObject.FindWithTag(Tags.Player).transform;
    }
	
	// Update is called once per frame
	void Update () {
        // Stays 30 units directly above the player with no smoothing.
        transform.position = _playerTf.position + new Vector3(0, 30, 0);
    }
}
