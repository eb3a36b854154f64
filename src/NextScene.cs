/*
 * Loads the scene at build index 3 when the player enters this trigger. Other colliders are
 * ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class NextScene : MonoBehaviour {

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag != Tags.Player) return;
        SceneManager.LoadScene(3);
    }
}
