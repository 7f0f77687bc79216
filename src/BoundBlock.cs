/*
 * Spins the object about its local Z axis and plays its particle system whenever something
 * collides with it.
 */
using UnityEngine;
using UnityEngine.UI;
using CoherentNoise;

public class BoundBlock : MonoBehaviour
{
    public int rotateSpeed;
    private GameObject Projectile;
    private ParticleSystem particleSystem;
    void Start()
    {
        Projectile = GameObject.Find("Projectile");
        particleSystem = GetComponent<ParticleSystem>();
    }
    void Update()
    {
        // Scaling by deltaTime makes rotateSpeed degrees per second rather than per frame.
        transform.Rotate(new Vector3(0, 0, rotateSpeed) * Time.deltaTime, Space.Self);
    }
    void OnCollisionEnter(Collision col)
    {
        particleSystem.Play();
    }

}
