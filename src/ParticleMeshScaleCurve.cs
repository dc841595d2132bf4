/*
 * Scales the mesh that a particle system renders, along each axis, by three curves over one
 * particle lifetime. Awake clones the renderer's mesh and keeps a copy of its vertices. OnEnable
 * fixes the start time. Update samples the curves and rebuilds the clone's vertices whenever the
 * sampled scale changes.
 */
using UnityEngine;

public class ParticleMeshScaleCurve : MonoBehaviour
{
    private MeshRenderer MeshRendererCP;
    private MeshFilter MeshFilterCP;
    private Mesh mesh = null;
    Vector3[] vertices = null;
    Vector3[] originalVertices = null;
    ParticleSystemRenderer ParticleSystemRendererCP;
    ParticleSystem ParticleSystemCP;

    float startTime;

    Vector3 scale = Vector3.one;
    Vector3 preScale = Vector3.one;

    public AnimationCurve scaleX = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));
    public AnimationCurve scaleY = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));
    public AnimationCurve scaleZ = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));

    void Awake()
    {
        ParticleSystemCP = GetComponent<ParticleSystem>();

        ParticleSystemRendererCP = GetComponent<ParticleSystemRenderer>();
        // Cloning keeps vertex edits off the shared mesh asset, and OnDestroy destroys this clone.
        mesh = Instantiate(ParticleSystemRendererCP.mesh);
        ParticleSystemRendererCP.mesh = mesh;

        originalVertices = new Vector3[mesh.vertices.Length];
        vertices = new Vector3[mesh.vertices.Length];

        for (int i = 0; i < mesh.vertices.Length; i++)
        {
            originalVertices[i] = new Vector3(mesh.vertices[i].x, mesh.vertices[i].y, mesh.vertices[i].z);
        }
    }
    void OnDestroy()
    {
        if (mesh != null)
        {
            Destroy(mesh);
        }
    }
    void OnEnable()
    {
        startTime = Time.time + ParticleSystemCP.startDelay;
    }

    void Update()
    {
        // Example: with startDelay 0.5 and startLifetime 2, a read 1.5 s after enable gives (1.5 -
        // 0.5) / 2 = 0.5; before the delay ends the rate is negative.
        float lifetimeRate = (Time.time - startTime) / ParticleSystemCP.startLifetime;

        scale.x = scaleX.Evaluate(lifetimeRate);
        scale.y = scaleY.Evaluate(lifetimeRate);
        scale.z = scaleZ.Evaluate(lifetimeRate);

        // Skipping an unchanged scale avoids rewriting the mesh on frames where the curves are
        // flat.
        if (scale == preScale)
        {
            return;
        }

        for (int i = 0; i < originalVertices.Length; i++)
        {
            // Each pass starts from the stored originals, so scales never compound across frames.
            vertices[i].x = originalVertices[i].x;
            vertices[i].y = originalVertices[i].y;
            vertices[i].z = originalVertices[i].z;

             vertices[i].Scale(scale);

             mesh.vertices = vertices;

        }
        preScale = scale;
    }
}
