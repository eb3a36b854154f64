/*
 * Turns the player toward the ground point under a left click. It uses a camera ray limited to 200
 * units that only hits the Ground layer.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {


    public float MoveSpeed = 1;
    Rigidbody _playerRig;
    Animator _playerAnim;
    int groundLayerMask = -1;

	// Use this for initialization
	void Start () {
        _playerRig = GetComponent<Rigidbody>();
        _playerAnim = GetComponent<Animator>();
        // GetMask returns a bit mask, so the raycast below only hits colliders on the layer named
        // Ground.
        groundLayerMask = LayerMask.GetMask("Ground");
    }
	
	void Update () {
        for (int i = 0; i < 10; i++)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                if (Physics.Raycast(ray, out RaycastHit hit, 200, groundLayerMask))
                {
                    // The player faces the exact hit point, including its height.
                    transform.LookAt(hit.point);
                }
            }         
        }
    }
}
