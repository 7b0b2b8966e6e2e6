/*
 * Holds a dev-mode flag; Awake makes this the static instance.
 */
using UnityEngine;

public class PartnerControl : MonoBehaviour
{
    public static PartnerControl instance;

    public bool devMode;

    void Awake()
    {
        instance = this;
    }
}
