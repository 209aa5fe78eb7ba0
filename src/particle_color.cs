/*
 * Tints three particle systems with the ParticleColor entry chosen by the static
 * spriteselector.sprite_number. These are the object's own system, the one on Prefab_on_destroy
 * and the environment one.
 */
using UnityEngine;

public class particle_color : MonoBehaviour
{
    ParticleSystem particle;
    ParticleSystem particle_prefab;
    ParticleSystem environment_particle;
    public Color[] ParticleColor;
    public GameObject Prefab_on_destroy;
    public GameObject environment_partcle_obj;


    // Use this for initialization
    void Awake()
    {
        particle = GetComponent<ParticleSystem>();
        // MainModule is a struct, but setting startColor through this copy still writes to the
        // particle system.
        ParticleSystem.MainModule particle_module = particle.main;
        particle_module.startColor = ParticleColor[spriteselector.sprite_number];
    }
    void Start()
    {
         particle_prefab = Prefab_on_destroy.GetComponent<ParticleSystem>();
        ParticleSystem.MainModule particle_module = particle_prefab.main;
        particle_module.startColor = ParticleColor[spriteselector.sprite_number];

        weather_Particle();
    }
    void weather_Particle()
    {
        environment_particle = environment_partcle_obj.GetComponent<ParticleSystem>();
        ParticleSystem.MainModule particle_module = environment_particle.main;
        particle_module.startColor = ParticleColor[spriteselector.sprite_number];
    }
}
