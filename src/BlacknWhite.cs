using UnityEngine;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The main camera's image effect: hands the attract sphere and the time slow's colour ray to its
/// material. The shader is missing art: a blank placeholder.
/// </summary>
public class BlacknWhite : PostEffectsBase
{
    // Radius of the attract sphere
    public float Distance;
    // 1 while a sphere is out, 0 after
    public float AttractSphere;
    public Transform SpherePos;
    [SerializeField]
    private Shader shader;
    private Material material;

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        material = CheckShaderAndCreateMaterial(shader, material);
        material.SetFloat("_Distance", Distance);
        material.SetFloat("_AttractSphere", AttractSphere);
        material.SetFloat("_SlowRay", TimeSlow.slowRay);
        if (SpherePos != null)
            material.SetVector("_SpherePos", SpherePos.position);
        Graphics.Blit(source, destination, material);
    }
}
