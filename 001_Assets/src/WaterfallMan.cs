/*
 * Turns the child particle emitters on while the locally controlled player is inside this trigger.
 * Awake caches every ParticleEmitter below the object and silences them. OnTriggerEnter turns all
 * of them on and OnTriggerExit turns all of them off, but only for a collider carrying a
 * PlayerControl whose control number equals GAME.user. Awake must run first, since both trigger
 * handlers use the cached list and GameDefine.
 */
using System;
using UnityEngine;

[Serializable]
public class WaterfallMan : MonoBehaviour
{
    private Component[] falls;

    private GameDefine GAME;

    public WaterfallMan()
    {
    }

    public virtual void Awake()
    {
        // GameDefine is read from the object named "level"; its user field decides which player's
        // entries and exits count.
        GAME = GameObject.Find("level").GetComponent("GameDefine") as GameDefine;
        falls = gameObject.GetComponentsInChildren(typeof(ParticleEmitter));
        int i = 0;
        Component[] array = falls;
        for (int count = ((Array)array).Length; i < count; i = checked(i + 1))
        {
            Component component = array[i];
            ParticleEmitter particleEmitter = component as ParticleEmitter;
            particleEmitter.emit = false;
        }
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        GameObject go_chr_a = col.gameObject;
        if ((bool)go_chr_a)
        {
            PlayerControl playerControl = go_chr_a.GetComponent("PlayerControl") as PlayerControl;
            // Other players' characters, and colliders without a PlayerControl, leave the emitters
            // as they are.
            if ((bool)playerControl && playerControl.getControlNo() == GAME.user)
            {
                int i = 0;
                Component[] array = falls;
                for (int count = ((Array)array).Length; i < count; i = checked(i + 1))
                {
                    Component component = array[i];
                    ParticleEmitter particleEmitter = component as ParticleEmitter;
                    particleEmitter.emit = true;
                }
            }
        }
    }

    public virtual void OnTriggerExit(Collider col)
    {
        GameObject go_chr_a = col.gameObject;
        if ((bool)go_chr_a)
        {
            PlayerControl playerControl = go_chr_a.GetComponent("PlayerControl") as PlayerControl;
            if ((bool)playerControl && playerControl.getControlNo() == GAME.user)
            {
                int i = 0;
                Component[] array = falls;
                for (int count = ((Array)array).Length; i < count; i = checked(i + 1))
                {
                    Component component = array[i];
                    ParticleEmitter particleEmitter = component as ParticleEmitter;
                    particleEmitter.emit = false;
                }
            }
        }
    }
}
