/*
 * Spins a pickup at 20 degrees per second around the up axis. When the player enters its trigger,
 * it passes its Id, set through GetID, to the knapsack and destroys itself.
 */
using UnityEngine;

public class TriggerItem : MonoBehaviour
{
    int Id;
    // Update is called once per frame
    void Update()
    {
        this.transform.Rotate(Vector3.up * Time.deltaTime * 20);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == Tags.Player)
        {
            //将道具的Id传给背包系统
            Knapsack.Instance.StoreItem(Id);
            //销毁自身
            Destroy(this.gameObject);
        }
    }

    public void GetID(int id)
    {
        Id = id;
    }
}
