/*
 * Starts the Facebook integration when this component's Start runs.
 */
using UnityEngine;

public class FacebookInit : MonoBehaviour
{
    void Start()
    {
        FacebookIntegration.Instance.Init();
    }
}
