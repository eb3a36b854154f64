/*
 * Moves and animates the player from EasyJoystick events and applies its own gravity through the
 * CharacterController. Joystick handlers rotate the player toward the stick direction and step it
 * forward, while Update only handles the vertical fall.
 */
using UnityEngine;
using DG.Tweening;
public class KEasyTouch : MonoBehaviour
{

    public float MoveSpeed = 4.0f;
    CharacterController _charactercontroller;
    Animation _playerAnim;

    private float _vertSpeed;
    private Vector3 movement = Vector3.zero;

    // Use this for initialization
    void Start()
    {
        _charactercontroller = GetComponent<CharacterController>();
        _playerAnim = GetComponent<Animation>();

        // Starts the idle animation only if nothing is already playing.
        if (!_playerAnim.isPlaying)
        {
            _playerAnim.CrossFade("idle", 0.2f);
        }      
    }
    void OnEnable()
    {
        // Handlers are added in OnEnable and removed in OnDisable, so a disabled or destroyed
        // player does not keep receiving static joystick events.
        EasyJoystick.On_JoystickMove += Move;
        EasyJoystick.On_JoystickMoveStart += MoveStart;
        EasyJoystick.On_JoystickMoveEnd += MoveEnd;      
    }
    void OnDisable()
    {
        EasyJoystick.On_JoystickMove -= Move;
        EasyJoystick.On_JoystickMoveStart -= MoveStart;
        EasyJoystick.On_JoystickMoveEnd -= MoveEnd;     
    }
    public void Skill()
    {
       // Skill fires through the PlayerShoot on a child object, which applies its own 0.4-second
       // shot interval.
       GetComponentInChildren<PlayerShoot>().Shoot();
    }
    public void MoveStart(MovingJoystick move)
    {       
        _playerAnim.Play("run");
    }
    public void MoveEnd(MovingJoystick move)
    {
        _playerAnim.CrossFade("idle");
    }
    private void Move(MovingJoystick move)
    {
        // Only the joystick named "New joystick" moves the player. Events from other joysticks are
        // ignored here.
        if (move.joystickName == "New joystick")
        {
            float joyPositionX = move.joystickAxis.x;// 取出摇杆的位置的x坐标  
            float joyPositionY = move.joystickAxis.y;// 取出摇杆的位置的y坐标  
            if (joyPositionX != 0 || joyPositionY != 0)
            {
                // The stick's x and y map to world x and z, so pushing up faces the player toward
                // +z, keeping its height.
                transform.LookAt(new Vector3(transform.position.x + joyPositionX, transform.position.y, transform.position.z + joyPositionY));
                // Translate moves along the new facing at MoveSpeed units per second, bypassing
                // the CharacterController.
                transform.Translate(Vector3.forward * Time.deltaTime * MoveSpeed);
                _playerAnim.Play("run");
            }  
        }
    }
    void Update()
    {
        if (!_charactercontroller.isGrounded)
        {
            // While airborne, the fall speed grows by 49 units per second squared and is capped at
            // -10.
            _vertSpeed += -49.0f * Time.deltaTime;
            if (_vertSpeed < -10)
            {
                _vertSpeed = -10;
            }
        }
        movement.y = _vertSpeed;
        // 实际速度之间的距离
        movement *= Time.deltaTime;
        _charactercontroller.Move(movement);  
    }
}
