/*
 * Plays a short burst effect. Awake fills eight per-slot velocity and spin vectors and finds the
 * "sym" child. Each unpaused Update then moves and spins up to eight of that child's children by
 * their slot's vectors, pulls every velocity downward, carries the whole group along dir, and
 * destroys the object once age passes live_time seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class SymbolHit : MonoBehaviour
{
    /// <summary>
    /// Per-frame offsets for child slots 0 to 7; their y parts shrink every frame to act as
    /// gravity.
    /// </summary>
    private Vector3[] hit_dir;

    private Vector3[] hit_rot;

    public Vector3 dir;

    public Transform baseT;

    public float age;

    public int live_time;

    public SymbolHit()
    {
        live_time = 2;
    }

    public virtual void Awake()
    {
        hit_rot = new Vector3[8];
        hit_dir = new Vector3[8];
        hit_dir[0] = new Vector3(0.3f, 0.1f, 0.9f);
        hit_dir[1] = new Vector3(0.0f, 0.8f, 0.6f);
        hit_dir[2] = new Vector3(0.8f, -0.6f, -0.3f);
        hit_dir[3] = new Vector3(0.4f, 0.3f, -0.9f);
        hit_dir[4] = new Vector3(-0.8f, 0.2f, 0.5f);
        hit_dir[5] = new Vector3(0.0f, 0.7f, -0.7f);
        hit_dir[6] = new Vector3(0.6f, -0.7f, 0.3f);
        hit_dir[7] = new Vector3(-0.5f, 0.5f, 0.7f);
        hit_rot[0] = new Vector3(0.7f, -0.3f, 0.6f);
        hit_rot[1] = new Vector3(-0.9f, 0.5f, -0.1f);
        hit_rot[2] = new Vector3(0.4f, 0.8f, 0.4f);
        hit_rot[3] = new Vector3(0.1f, -0.6f, -0.7f);
        hit_rot[4] = new Vector3(-0.7f, 0.1f, 0.7f);
        hit_rot[5] = new Vector3(0.7f, 0.7f, 0.2f);
        hit_rot[6] = new Vector3(0.1f, -0.5f, -0.9f);
        hit_rot[7] = new Vector3(-0.2f, 1.0f, 0.2f);
        baseT = transform.Find("sym");
    }

    public virtual void Update()
    {
        // While paused, nothing moves and age does not advance, so pausing extends the effect's
        // lifetime.
        if (GameDefine.IsPaused) return;
        int index = 0;
        System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(baseT);
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            if (index >= 8)
            {
                break;
            }
            Transform piece = current as Transform;
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, current);
            // Offsets and rotations are added once per frame and are not scaled by Time.deltaTime.
            piece.localPosition += hit_dir[index];
            piece.Rotate(hit_rot[index]);
            index++;
        }
        for (int i = 0; i < 8; i++)
        {
            // Lowers y by 0.03 until it is at or below -0.9; a y of 0.1 takes 34 frames and ends
            // near -0.92.
            if (!(hit_dir[i].y <= -0.9f))
            {
                hit_dir[i].y -= 0.03f;
            }
        }
        baseT.localPosition += dir * 3f;
        if (age > live_time)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
        age += Time.deltaTime;
    }
}
