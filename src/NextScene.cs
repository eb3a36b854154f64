using UnityEngine;
using UnityEngine.SceneManagement;
public class NextScene : MonoBehaviour {

    private void OnTriggerEnter(Collider other)
    {
        SceneManager.LoadScene(3);
    }
}
