/*
 * Trigger that knocks each player upward at most once until reset is called. hit_flag records, per
 * control number, who has already been struck, and isAlive turns the trigger off as a whole.
 */
using UnityEngine;

[System.Serializable] 
public class MissleHit : MonoBehaviour
{

	/// <summary>
	/// Indexed by control number, which must be below PLAYER_COUNT.
	/// </summary>
	private bool[] hit_flag;
	public bool isAlive = true;

	public virtual void Awake()
	{
		hit_flag=new bool[GameDefine.PLAYER_COUNT];
		reset();
	}
	
	public virtual void reset()
	{
		for (int i=0; i<GameDefine.PLAYER_COUNT; i++) hit_flag[i]=false;
		isAlive = true;
	}

    public virtual void OnTriggerEnter(Collider col)
    {
        if (!isAlive) return;
        GameObject csr=col.gameObject;
        if(csr)
        {
            PlayerControl cha = csr.GetComponent("PlayerControl") as PlayerControl;
            if(cha)
            {
                int cno=cha.getControlNo();
                if(!hit_flag[cno])
                {
                    hit_flag[cno]=true;
                    if(cha.getflag1000t()==false)
                    {
                        PlayerDataClass.Status2 cstat_2 = cha.getcstatus2();
                        PlayerDataClass.Status csta =  cha.getcstatus();
                        // Compares by enum order: a player is spared only when status2 lies in
                        // [START, DAMAGE_FALL) and the main status is RUNSTAR.
                        if((cstat_2<PlayerDataClass.Status2.START)
                            ||(cstat_2>=PlayerDataClass.Status2.DAMAGE_FALL)
                            ||(csta!=PlayerDataClass.Status.STATMAIN_RUNSTAR))
                        {
                            cha.reset_flag_all();
                            cha.setStatus2(PlayerDataClass.Status2.BLOW_OFF_RISE);
                            // Launches straight up at speed 200 with the normal reset to up.
                            cha.setSpeed(Vector3.up*200);
                            cha.setNorm(Vector3.up);
                        }
                    }
                }
            }
        }
    }
}
