/*
 * Fires an instant hitscan shot along the gun's forward direction when Shoot is called, at most
 * once every 0.4 seconds. It shows a muzzle light, particles, sound and a line to the hit point,
 * and damages enemies hit by the ray.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
public class PlayerShoot : MonoBehaviour {

    float timer = 0;
    ParticleSystem gunParticle;
    LineRenderer lineRenderer;
    Animation shootAnim;
    //animation weight
    [Range(0, 1)] public float shotWeight;
    public float shootRate = 2;
    public float Attack = 40;
    private bool ShootInterval=true;
    // Use this for initialization
    void Start () {

        gunParticle = GetComponentInChildren<ParticleSystem>();
        lineRenderer = GetComponent<LineRenderer>();
        shootAnim = GameObject.FindGameObjectWithTag(Tags.Player).GetComponent<Animation>();

    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // ShootInterval is recomputed each frame, so Shoot is allowed again once 0.4 seconds have
        // passed since the last shot reset the timer.
        if (timer>=0.4)
        {
             ShootInterval = true;         
        }
        else
        {
            ShootInterval = false;
        }
        if (Input.GetMouseButtonDown(0) && 
            !EventSystem.current.IsPointerOverGameObject())
        {
            //防止ui点击到了攻击范围，
            if (Input.mousePosition.x>Screen.width/5)
            {
            }          
        }
    }

    
    /// <summary>
    /// shoot physics
    /// </summary>
    public void Shoot()
    {
        // Calls made within the 0.4-second interval do nothing.
        if (!ShootInterval)
        {
            return;
        }
        //to zero
        timer = 0;
        // While running, the shot animation is blended at shotWeight instead of replacing the run
        // animation.
        if (!shootAnim.IsPlaying("run"))
        {
            shootAnim.Play("singleShot");
        }
        else
        {
            shootAnim.Blend("singleShot", shotWeight);
        }
        //Light
        GetComponent<Light>().enabled = true;
        //GunEffect
        gunParticle.Play();
        //Sound
        GetComponent<AudioSource>().Play();
        //effects
        lineRenderer.enabled = true;
        //origin point
        lineRenderer.SetPosition(0, transform.position);
        //shoot ray
        Ray ray = new Ray(transform.position, transform.forward);
        RaycastHit hit;

        // The ray has no distance limit. The line ends at the hit point, or 100 units ahead when
        // nothing is hit.
        if (Physics.Raycast(ray,out hit))
        {
            lineRenderer.SetPosition(1, hit.point);
            //hit enemy
            if (hit.collider.tag == Tags.Enemy)
            {
                // Only colliders tagged Enemy take damage, and they must carry EnemyHealth. The
                // hit point moves the enemy's hit particle.
                hit.collider.GetComponent<EnemyHealth>().
                    BeDamage(Attack, hit.point);
            }

        }
        else
        {
            //can't hit anything
            lineRenderer.SetPosition(1, transform.position + transform.forward * 100);
        }
        // The light and line are hidden 0.05 seconds later, so they appear as a short flash.
        Invoke("ClearEffect", 0.05f);
    }
    void ClearEffect()
    {
        GetComponent<Light>().enabled=false;
        lineRenderer.enabled = false;
    }


}
