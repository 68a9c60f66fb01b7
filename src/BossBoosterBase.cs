/*
 * Finds the same named particle and mesh children as BoosterBase during Awake and records a
 * booster type. Unlike BoosterBase, it has no enable hooks, colors or mesh switching. Its
 * SetBBType only stores the new type, and only when base1 was found and the value differs.
 */
using UnityEngine;

public class BossBoosterBase : MonoBehaviour
{
    public int currentType;
    public int currentKind;
    public GameObject base1;
    public GameObject base2;
    public GameObject[] meshObject = new GameObject[4];

    void Awake()
    {
        int i = 0;
        // The two particle bases are matched by exact name, and Mesh children by the first of the
        // digits 1 to 4 they contain, filling meshObject slots 0 to 3. Any other children are
        // ignored.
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
    }

    public void SetBBType(int type)
    {
        // While base1 is missing, even the stored type is not updated.
        if (base1 != null && (currentType != type))
        {
            currentType = type;

            switch (currentType)
            {
                case 0:
                    {
                        break;
                    }
                case 1:
                    {
                        break;
                    }
            }
        }
    }
}
