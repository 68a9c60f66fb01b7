/*
 * Drives a booster visual made of two particle children and up to four alternative mesh children.
 * Awake finds the children by name once. After that, SetBBType resizes the first particle emitter,
 * SetBBKind recolors both particle animators and shows one mesh, and SetMeshObject leaves at most
 * one mesh active. currentType and currentKind hold the last applied values, so repeated calls
 * with the same value skip the particle work. OnEnable shows the mesh for currentKind again and
 * OnDisable hides every mesh.
 */
using UnityEngine;

public class BoosterBase : MonoBehaviour
{
    /// <summary>
    /// Last value applied by SetBBType. With its default of 0, a first SetBBType(0) is skipped and
    /// the emitter keeps its authored size.
    /// </summary>
    public int currentType;
    /// <summary>
    /// Last kind passed to SetBBKind, which is also the mesh slot OnEnable shows again.
    /// </summary>
    public int currentKind;
    public GameObject base1;
    public GameObject base2;
    /// <summary>
    /// Awake fills slots 0 to 3 from children whose names contain Mesh and a digit from 1 to 4.
    /// Slots left empty stay null and are skipped by SetMeshObject.
    /// </summary>
    public GameObject[] meshObject = new GameObject[4];

    void Awake()
    {
        int i = 0;
        // Only direct children are scanned, so a deeper descendant with a matching name is not
        // found.
        for(i = 0; i < this.transform.childCount; i++)
        {
            Transform child = this.transform.GetChild(i);
            if (child != null)
            {
                if (child.name == "boost_base1")
                {
                    base1 = child.gameObject;
                }
                else if (child.name == "boost_base2")
                {
                    base2 = child.gameObject;
                }
                else if (child.name.Contains("Mesh"))
                {
                    // The digits are tested in the order 1, 2, 3, 4, so a name with several digits
                    // lands in the first matching slot; for example, Mesh12 goes to slot 0. A
                    // later child with the same digit overwrites the earlier one.
                    if (child.name.Contains("1"))
                    {
                        meshObject[0] = child.gameObject;
                    }
                    else if (child.name.Contains("2"))
                    {
                        meshObject[1] = child.gameObject;
                    }
                    else if (child.name.Contains("3"))
                    {
                        meshObject[2] = child.gameObject;
                    }
                    else if (child.name.Contains("4"))
                    {
                        meshObject[3] = child.gameObject;
                    }
                }
            }
        }

        // Hides every mesh until a kind is chosen. Awake runs before OnEnable, which then shows
        // the mesh for currentKind.
        SetMeshObject(-1, false);
    }

    void OnEnable()
    {
        SetMeshObject(currentKind, true);
    }

    void OnDisable()
    {
        SetMeshObject(-1, false);
    }

    public void SetBBType(int type)
    {
        // Nothing happens while base1 is missing or the type is unchanged. Types other than 0 and
        // 1 are still stored but leave the size as it was.
        if (base1 != null && (currentType != type))
        {
            currentType = type;

            switch (currentType)
            {
                case 0:
                    {
                        // Min and max are set equal so every particle gets the same size: 14 for
                        // type 0 and 30 for type 1.
                        base1.GetComponent<ParticleEmitter>().minSize = 14f;
                        base1.GetComponent<ParticleEmitter>().maxSize = 14f;
                        break;
                    }
                case 1:
                    {
                        base1.GetComponent<ParticleEmitter>().minSize = 30f;
                        base1.GetComponent<ParticleEmitter>().maxSize = 30f;
                        break;
                    }
            }
        }
    }

    //색상과 이펙트 설정
    public void SetBBKind(int kind)
    {
        // The mesh is switched before the change test, so it updates even when kind equals
        // currentKind.
        SetMeshObject(kind, true);

        if (base1 != null && (currentKind != kind))
        {
            switch (kind)
            {
                case 0:
                    {
                        ParticleAnimator pa = base1.GetComponent<ParticleAnimator>();
                        // The color array is read, edited in place at indexes 0 to 4, then
                        // assigned back through the property. The animator's array must therefore
                        // hold at least five entries.
                        Color[] colors = pa.colorAnimation;
                        // Alpha rises and falls across the five keys (0, 0.89, 0.06, 0.33, 0). The
                        // hue stays red except for the orange tint at index 1; the other kinds
                        // follow the same alpha pattern in blue, amber and purple.
                        colors[0] = new Color(1f, 0f, 0f, 0f);
                        colors[1] = new Color(1f, 0.1882353f, 0f, 0.8901960784313725f);
                        colors[2] = new Color(1f, 0f, 0f, 0.06274509803921569f);
                        colors[3] = new Color(1f, 0f, 0f, 0.3254901960784314f);
                        colors[4] = new Color(1, 0, 0, 0);
                        pa.colorAnimation = colors;

                        ParticleAnimator pa2 = base2.GetComponent<ParticleAnimator>();
                        Color[] colors2 = pa2.colorAnimation;
                        // Only index 2 of base2's gradient changes; its other keys keep their
                        // authored colors.
                        colors2[2] = new Color(1f, 0.13333334f, 0.13333334f, 1f);
                        pa2.colorAnimation = colors2;
                        break;
                    }
                case 1:
                    {
                        ParticleAnimator pa = base1.GetComponent<ParticleAnimator>();
                        Color[] colors = pa.colorAnimation;
                        colors[0] = new Color(0f, 0f, 1f, 0f);
                        colors[1] = new Color(0, 0.329411764705882f, 1f, 0.8901961f);
                        colors[2] = new Color(0f, 0f, 1f, 0.06274509803921569f);
                        colors[3] = new Color(0f, 0f, 1f, 0.3254901960784314f);
                        colors[4] = new Color(0, 0, 1, 0);
                        pa.colorAnimation = colors;

                        ParticleAnimator pa2 = base2.GetComponent<ParticleAnimator>();
                        Color[] colors2 = pa2.colorAnimation;
                        colors2[2] = new Color(0.047058823529411764705882352941176f, 0.32156862745098f, 1f, 1);
                        pa2.colorAnimation = colors2;
                        break;
                    }
                case 2:
                    {
                        ParticleAnimator pa = base1.GetComponent<ParticleAnimator>();
                        Color[] colors = pa.colorAnimation;
                        colors[0] = new Color(1f, 0.7333333253860474f, 0f, 0f);
                        colors[1] = new Color(1f, 0.56862747596618f, 0f, 0.8901960784313725f);
                        colors[2] = new Color(1f, 0.7333333253860474f, 0f, 0.06274509803921569f);
                        colors[3] = new Color(1f, 0.7333333253860474f, 0f, 0.3254901960784314f);
                        colors[4] = new Color(1f, 0.7333333253860474f, 0f, 0f);
                        pa.colorAnimation = colors;

                        ParticleAnimator pa2 = base2.GetComponent<ParticleAnimator>();
                        Color[] colors2 = pa2.colorAnimation;
                        colors2[2] = new Color(1f, 0.9843137264251709f, 0.05098039284348488f, 1f);
                        pa2.colorAnimation = colors2;
                        break;
                    }
                case 3:
                    {
                        ParticleAnimator pa = base1.GetComponent<ParticleAnimator>();
                        Color[] colors = pa.colorAnimation;
                        colors[0] = new Color(1f, 0f, 1f, 0f);
                        colors[1] = new Color(0.5686275362968445f, 0.1803921610116959f, 1f, 0.8901960784313725f);
                        colors[2] = new Color(1f, 0f, 1f, 0.06274509803921569f);
                        colors[3] = new Color(1f, 0f, 1f, 0.3254901960784314f);
                        colors[4] = new Color(1f, 0f, 1f, 0f);
                        pa.colorAnimation = colors;

                        ParticleAnimator pa2 = base2.GetComponent<ParticleAnimator>();
                        Color[] colors2 = pa2.colorAnimation;
                        colors2[2] = new Color(0.6784313917160034f, 0.13333334028720856f, 1f, 1f);
                        pa2.colorAnimation = colors2;
                        break;
                    }
            }
        }
        // Stored after the switch so the change test above compares against the previous kind.
        // Kinds outside 0 to 3 are stored even though no colors change.
        currentKind = kind;
    }

    public void SetMeshObject(int index, bool enable)
    {
        int i = 0;
        // Every slot is turned off first, so showing one mesh hides whichever was shown before.
        for (i = 0; i < 4; i++)
        {
            if (meshObject[i] != null)
            {
                meshObject[i].SetActiveRecursively(false);
            }
        }

        // A negative index, such as the -1 used by Awake and OnDisable, leaves all meshes hidden.
        // Any other index must be below 4, the array length. With enable false, the chosen mesh
        // stays off as well.
        if (index >= 0 && (meshObject[index] != null))
        {
            meshObject[index].SetActiveRecursively(enable);
        }
    }
}
