/*
 * Animates a looping fall. About thirty times a second, Update lowers the object by 3 units and
 * wraps it back to a random height once it drops below -100. It also steps every child renderer's
 * color through a 15-entry palette built in Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class TakiMan : MonoBehaviour
{
    private Transform tTf;

    private float fallY;

    private float addCol;

    private float alpha;

    private int frm;

    private float elapsed;

    private Color[] takiCol;

    private Component[] renderers;

    public TakiMan()
    {
    }

    public virtual void Awake()
    {
        tTf = transform;
        fallY = 0f;
        alpha = 0.5f;
        addCol = 0f;
        frm = 0;
        elapsed = 0f;
        renderers = gameObject.GetComponentsInChildren(typeof(Renderer));
        takiCol = new Color[15];
        // addCol rises by 0.01 before each entry, so entry 0 is (0.6767, 0.86, 1, 0.49) and entry
        // 14 is (0.8167, 1.0, 1, 0.35), each lighter and more transparent than the last.
        for (int i = 0; i < 15; i++)
        {
            addCol += 0.01f;
            takiCol[i] = new Color(0.6667f + addCol, 0.85f + addCol, 1f, alpha - addCol);
        }
    }

    public virtual void Update()
    {
        elapsed += Time.deltaTime;
        if (!(elapsed < 0.0333333f))
        {
            // Time left over past the interval is dropped, not carried into the next step.
            elapsed = 0f;
            fallY -= 3f;
            if (fallY < -100f)
            {
                // Random.value lies between 0 and 1, so the restart height is between 0 and 100.
                fallY = UnityEngine.Random.value * 100f;
            }
            frm = frm + 1;
            Vector3 localPosition = tTf.localPosition;
            localPosition.y = fallY;
            tTf.localPosition = localPosition;
            SetTakiColor(frm % 15);
        }
    }

    public virtual void SetTakiColor(int _i)
    {
        int i = 0;
        Component[] array = renderers;
        for (int count = ((Array)array).Length; i < count; i = checked(i + 1))
        {
            Component component = array[i];
            Material material = ((Renderer)component).material;
            if ((bool)material && material.HasProperty("_Color"))
            {
                material.color = takiCol[_i];
            }
        }
    }
}
