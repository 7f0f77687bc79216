/*
 * Counts a pickup hit: when a collider tagged "Projectile" enters this trigger while
 * SysJWD.MainPhase is 5, it plays a sound, adds one ammo and swaps the pickup's graphic for an
 * explosion.
 */
using UnityEngine;

public class AmmoPlus : MonoBehaviour
{
    public GameObject scriptMa;
    private ParameterMa ParameterMa;

    void Start()
    {

    }
    void Update()
    {
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Projectile")
        {
            if(SysJWD.MainPhase==5)
            {
                MasterAudio.PlaySound("fp_TOW2hitSE");
                ParameterMa.ammo += 1;
                // Turning off the collider stops later hits from counting the same pickup again.
                GetComponent<BoxCollider>().enabled = false;
                gameObject.transform.FindChild("AmmoGra").gameObject.SetActive(false);
                gameObject.transform.FindChild("ExplosionMobile").gameObject.SetActive(true);
            }
        }
    }

}
