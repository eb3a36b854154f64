/*
 * Tracks an enemy's health and world-space life bar, and reacts to hits with a particle burst,
 * sound and a brief damage animation. When health runs out, it handles death: score, disabled
 * movement and colliders, a delayed death sound, a possible item drop, and finally sinking and
 * destruction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyHealth : MonoBehaviour {

    public float Hp = 100;
    public float presenthp = 100;
    [Range(0,1)]public float smoothDeath = 0.4f;
    Animator anim;
    UnityEngine.AI.NavMeshAgent agent;
    EnemyMove move;
    CapsuleCollider capsuleCollider;
    ParticleSystem _particleSystem;
    Slider lifebar;
    public AudioClip deathClip;
    public GameObject DropItem;

    // Use this for initialization
    void Awake () {
        anim = GetComponent<Animator>();
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        move = GetComponent<EnemyMove>();
        capsuleCollider = GetComponent<CapsuleCollider>();
        _particleSystem = GetComponentInChildren<ParticleSystem>();
        lifebar = GetComponentInChildren<Slider>();       

    }

    void Start()
    {
        // Detaching the life bar's parent from the enemy keeps it from turning with the body.
        // Update places it above the enemy each frame instead.
        lifebar.transform.parent.SetParent(null);
    }
    //External call, when subjected to the attack of damage
    public void BeDamage(float damage, Vector3 hitPoint)
    {
        // Once health is at or below zero, further hits are ignored, so Dead runs only once.
        if (presenthp <= 0)
        {
            return;
        }
        // The shared hit particle is moved to the impact point before playing. Callers that pass
        // Vector3.zero make it play at the world origin.
        _particleSystem.transform.position = hitPoint;
        _particleSystem.Play();
        presenthp -= damage;
        GetComponent<AudioSource>().Play();
        anim.SetBool("BeDamage", true);
        if (presenthp<=0)
        {           
            Dead();
        }
        // The BeDamage animation flag is cleared 0.2 seconds after each hit.
        Invoke("ClearEffect", 0.2f);
    }

    void ClearEffect()
    {
        anim.SetBool("BeDamage", false);
    }
    //dead
    void Dead()
    {
        AddScore.Instance.scoreAdd();
        anim.SetBool("IsDeath", true);
        // Disabling the agent, EnemyMove and both colliders stops chasing, stops incoming raycast
        // hits and stops EnemyAttack's trigger contact.
        agent.enabled = false;
        move.enabled = false;
        capsuleCollider.enabled = false;       
        GetComponent<SphereCollider>().enabled = false;
        Invoke("delayPlayAudio", 1f);       
        ItemFall();    
    }
    
    //掉落物
    public virtual void ItemFall()
    {
        // Values 0, 1 and 2 are possible, so an item drops one time in three. The item id is then
        // drawn from 3 to 14.
        int roll = Random.Range(0, 3);
        if (roll==0)
         {
            int id = Random.Range(3, 15);           
            GameObject item = Instantiate(DropItem, transform.position + new Vector3(0, 0.5f, 0), transform.rotation);
            // The drop's texture is loaded from Resources using the Sprite path of that item id in
            // InventoryManager, and TriggerItem is given the id.
            item.GetComponent<MeshRenderer>().material.mainTexture= Resources.Load<Texture>(InventoryManager.Instance.GetItemById(id).Sprite);
            item.GetComponent<TriggerItem>().GetID(id);
        }
    }

    
    void delayPlayAudio()
    {
        AudioSource.PlayClipAtPoint(deathClip, transform.position);
    }

    void Update()
    {


        if (presenthp <= 0)
        {
            // Update starts a DestroyEnemy run on every frame while the enemy is dead.
            StartCoroutine(DestroyEnemy());           
        }
        // Health is shown as a fraction, so 60 of 100 gives 0.6. The slider clamps negative values
        // to its minimum.
        lifebar.value =  presenthp/Hp;
        lifebar.transform.position = transform.position + new Vector3(0, 2.2f, 0);
        if (lifebar.value <= 0)
        {
           // The image under the slider's second child is hidden at zero and shown otherwise.
           lifebar.transform.GetChild(1).GetComponentInChildren<Image>().enabled = false;
        }
        else
        {
            lifebar.transform.GetChild(1).GetComponentInChildren<Image>().enabled = true;
        }
    }

    IEnumerator DestroyEnemy()
    {
        // Each run waits three seconds, then moves the enemy down by one frame's step. Once it
        // passes y -28, both the detached life bar and the enemy are destroyed.
        yield return new WaitForSeconds(3);
        transform.Translate(Vector3.down * Time.deltaTime* smoothDeath);

        if (transform.position.y<=-28)
        {
            Destroy(lifebar.transform.parent.gameObject);
            Destroy(gameObject);
        }
        
    }
    
}
