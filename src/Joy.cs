/*
 * Drives an on-screen joystick knob from the mouse or a touch. It records where a press starts,
 * moves the knob's anchored position by the drag offset clamped to 100 pixels on each axis while
 * the pointer is over UI, and snaps it back when the button is released.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class Joy : MonoBehaviour
{
    public Vector2 JiLu_V2;      //记录
    public Vector2 YaoGan_V2;    //进度条移动
    public float YaoGan_V2_x;    //X轴
    public float YaoGan_V2_y;    //Y轴
    //移动位置的条件

    public bool YaoGan_bool;   //摇杆的特效播放

    //文字
    public Text Text_1;

    // Use this for initialization
    void Start()
    {
        YaoGan_V2_x = 0;
        YaoGan_V2_y = 0;
        YaoGan_bool = false;

        Input.multiTouchEnabled = true;
    }

    // Update is called once per frame
    void Update()
    {

        //如果鼠标左键抬起的时候，摇杆回到原位
        if (Input.GetMouseButtonUp(0))
        {
            // On release the knob returns to the rest position (58, 58).
            GetComponent<RectTransform>().anchoredPosition = new Vector2(58f, 58f);
        }

        if (Input.GetMouseButtonDown(0))
        {
            //获得 开始点击的记录位置
            JiLu_V2 = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

            
        }
        //如果鼠标左键按下的时候，（相当于点击屏幕
        if (Input.GetMouseButton(0))
        {
           
            // This logs the name of the EventSystem's own object on every frame the button is
            // held.
            Debug.Log(EventSystem.current.gameObject.name);

            // The knob follows only while the pointer is over a UI element, so drags on the open
            // scene leave it in place.
            if (EventSystem.current.IsPointerOverGameObject())
            {
                Debug.Log("当前触摸在UI上");                
                YiDong_Joy();
            }
            else
            {
                Debug.Log("当前没有触摸在UI上");
            }
        }


    }


    /// <summary>
    /// 进度条可移动功能
    /// </summary>
    void YiDong_Joy()
    {

        //获得 偏移量  获得原来点击的位置 减去  当前移动的记录位置
        YaoGan_V2_x = -(JiLu_V2.x - Input.mousePosition.x);
        // The offset is the current position minus the press position. For example, a press at
        // (200, 200) held at (350, 150) gives (150, -50), which is clamped to (100, -50).
        YaoGan_V2_y = -(JiLu_V2.y - Input.mousePosition.y);

        //限制完全出去的动能  可以自己设置数值
        if (YaoGan_V2_x > 100) { YaoGan_V2_x = 100; }
        if (YaoGan_V2_x < -100) { YaoGan_V2_x = -100; }
        if (YaoGan_V2_y > 100) { YaoGan_V2_y = 100; }
        if (YaoGan_V2_y < -100) { YaoGan_V2_y = -100; }
        //进度条移动
        YaoGan_V2 = new Vector2(YaoGan_V2_x, YaoGan_V2_y);
        //修改坐标，赋值
        GetComponent<RectTransform>().anchoredPosition = new Vector2(YaoGan_V2.x , YaoGan_V2.y );

    }


    #region 功能图标按钮 替换摇杆 粒子特效
    public void Button_01_s()
    {
        Debug.Log("点击了按钮");
        // Only sets the flag here. Nothing in this class reads it.
        YaoGan_bool = true;
    }    

    #endregion

}
