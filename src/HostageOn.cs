/*
 * Shows its object at start only when at least one hostage has been rescued, and hides it
 * otherwise.
 */
using UnityEngine;

public class HostageOn : MonoBehaviour
{
    void Start()
    {
        if (Common.rescueNumber > 0)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
