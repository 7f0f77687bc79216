/*
 * Each frame while SysJWD.MainPhase is at most 4, the barrel takes the projectile's rotation.
 */
using UnityEngine;

public class BarrelRotation : MonoBehaviour
{
    public GameObject projectile;
    public GameObject barrel;
    void Start()
    {

    }
    void Update()
    {
        if (SysJWD.MainPhase <= 4)
        {
            barrel.transform.rotation = projectile.transform.rotation;
        }
    }
}
