/*
 * Each frame, releasing fire or jump, or any movement input, loads the battle scene; holding
 * escape quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
        // Axis checks are non-zero tests, so a tilt in either direction counts.
        if (Input.GetButtonUp("Fire1") || Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0 || Input.GetButtonUp("Jump"))
            SceneManager.LoadScene("battle");

        if (Input.GetKey("escape"))
            Application.Quit();
    }
}
