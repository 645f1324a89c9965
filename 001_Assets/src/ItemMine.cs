/*
 * Runs a mine item as a three-state machine held in stat. With a character, Init starts stat 0:
 * the mine flies from 10 units above the character to a point behind it while growing. Without
 * one, it snaps to the floor and is armed at once. Run advances state on real time: after 0.5 s it
 * snaps to the floor and arms. While armed, a player touching the trigger may set stat 2, and the
 * next Run spawns the explosion and kills the item. domove only animates, at a fixed rate of about
 * 30 Hz.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemMine : MonoBehaviour{
    public PlayerControl target_char;
    float frmct;

    GameObject gameLevel = null;

    public ItemIFace itemIF;

    /// <summary>
    /// 0 = thrown and animating, 1 = armed on the floor, 2 = triggered and exploding on the next
    /// Run.
    /// </summary>
    public int stat;
    public float appear_time;
    public float appear_time_max;
    public Vector3 end_pos;
    public Vector3 start_pos;

    public int level;
    private float spin_speed;

	public GameObject expl_prefab;
    Vector3 start_scale;
	Vector3 end_scale;
    Vector3 norm;

	GameDefine GAME;

	
    float age;

    Quaternion rotatn;

	float elapsed = 0.0f;
	float TODEGREES = 57.29578f;

	Transform mTf;

    public virtual void Awake(){
		gameLevel = GameObject.Find("level");
		GAME = gameLevel.GetComponent("GameDefine") as GameDefine;
        itemIF = this.gameObject.GetComponent("ItemIFace") as ItemIFace;

		itemIF.itype = GameDefine.ITEM_MINE;

		itemIF.itemMine = this;

		mTf = transform;

		level = GameDefine.ITEMLVL_NORMAL;

		// These defaults come from the spawn position and are replaced by Init.
		start_pos = mTf.position;
		start_pos.y = start_pos.y + 10.0f;

		end_pos = mTf.position;

		start_scale = Vector3.one;
		end_scale = Vector3.one;

    }

    public virtual PlayerControl getChar(){
        return target_char;
    }


    // 該当オブジェクトの場合destroy
    public virtual void Kill(){
        itemIF.Kill();
    }

    // 出現と同時に呼ばれる初期化
    public virtual void Init(PlayerControl _char,int _level){

        level = _level;

        itemIF.isDestroy = false;

        if(_char){
            stat = 0;
            start_pos = _char.getPos();
			start_pos.y = start_pos.y + 10.0f;
			mTf.position = start_pos;

			// Lands 20 units opposite the action direction, at foot height plus 8. For example, a
			// character at the origin with foot height 0 and direction (0,0,1) gives start
			// (0,10,0) and end (0,8,-20).
			end_pos = start_pos - _char.getActDir()*20.0f;
			end_pos.y = _char.getFootPos() +8;


            start_scale = Vector3.one;
			// Any non-normal level grows the mine to 4 times its size during the throw; the normal
			// level stays at scale 1.
			float sz = (level != GameDefine.ITEMLVL_NORMAL) ? 4.0f : 1.0f;
			end_scale = new Vector3(sz, sz, sz);

            rotatn = _char.getRotation();
        }
        else{
            // Without a character there is no throw: the mine arms immediately and is placed on
            // the floor below or above it.
            stat = 1;

            end_pos = transform.position;

            setSlope();

        }   

        frmct = 0;
        appear_time = 0;
        appear_time_max = 0.5f;

        spin_speed = 0;
    }

    // そのフレームの更新
    public virtual void domove(){
	
		elapsed += Time.deltaTime; 
		
		// Steps only once elapsed reaches about 1/30 s, then resets elapsed to zero. At most one
		// step runs per call, and any leftover time is discarded.
		if ( elapsed >= 0.0333333f ) {
			float DT = 0.0f;
			float tmpP = 0.0f;
			
			switch ( stat ) {
			// DT runs from 0 to 1 over appear_time_max. Scale and position are blended linearly,
			// with a sine hump added to the height. At DT 0.5 in the example above, the base
			// height is 9 and the hump adds 15, giving 24.
			case 0:DT = appear_time / appear_time_max;
				
				mTf.localScale = end_scale * DT + start_scale * (1.0f - DT);
			
				mTf.position = end_pos * DT + start_pos * (1.0f - DT);
				
				float fl1 = mTf.position.y + Mathf.Sin( DT * 3.1415925f ) * 15.0f;
				Vector3 pos = mTf.position;
	            pos.y = fl1;
	            mTf.position = pos;
	            
				break;
				
	        case 1:
				
				// Eases 5% per step toward 4π for non-normal levels or 2π for the normal level.
				// Rotate treats these values as degrees per step, about 12.57 or 6.28.
				tmpP = ((level != GameDefine.ITEMLVL_NORMAL) ? (3.141592f * 4.0f) : (3.141592f * 2.0f));
            	spin_speed = spin_speed + (tmpP - spin_speed) * 0.05f;

				mTf.Rotate( Vector3.up * spin_speed);

				break;

	        case 2:
				break;
			}
			elapsed = 0.0f;
		}
		
    }
    public virtual void setSlope(){
        RaycastHit hit;
		hit = new RaycastHit();
		// Casts down first, then up, against the floor mask for the landing height. On a hit, the
		// mine is placed at the hit, its up axis is turned to the surface normal and it is lifted
		// 3 units along that normal. With no hit, the rotation copied from the character in Init
		// is used.
		bool hitFlag = Physics.Raycast(mTf.position,-Vector3.up,out hit,float.PositiveInfinity,GAME.GetFloorMask(end_pos.y));
		if(hitFlag){
            mTf.position = hit.point;

            mTf.rotation = Quaternion.FromToRotation(transform.up,hit.normal)* mTf.rotation;
            mTf.position = mTf.position + hit.normal*3;
        }
        else{
            hitFlag = Physics.Raycast(mTf.position,Vector3.up,out hit,float.PositiveInfinity,GAME.GetFloorMask(end_pos.y));
            if(hitFlag){
                mTf.position = hit.point;

                mTf.rotation = Quaternion.FromToRotation(transform.up,hit.normal)* mTf.rotation;
                mTf.position = mTf.position + hit.normal*3;
            }
            else{
                mTf.rotation = rotatn;
            }
        }
    }
	
	public virtual void Run(){

		// The throw ends on accumulated deltaTime rather than on domove's steps. Floor alignment
		// and the final scale are applied just before arming.
		if(stat == 0){
			appear_time = appear_time + Time.deltaTime;
			if(appear_time >= appear_time_max){
				setSlope();
				mTf.localScale = end_scale;
				stat = 1;
			}
		}	
		else if(stat == 1){
			age += Time.deltaTime;      // update lifespan
		}	
		else if(stat == 2){
			if(expl_prefab){	// particle生成

                // The explosion takes the mine's position and rotation, and the sound plays only
                // for the local user who triggered it. Kill runs whether or not a prefab is set.
                GameObject exprefab = Instantiate(expl_prefab) as GameObject;
	
				exprefab.transform.position = this.transform.position;
                exprefab.transform.rotation = this.transform.rotation;

				if(target_char.getControlNo() == GAME.user){
					GAME.PlaySound2(GameDefine.SE_MINE_BOMB,false,true);
				}
			}
			Kill();
		}
	}

    public virtual void OnTriggerEnter(Collider col){
        // Only an armed mine reacts. Any touching player is recorded as the target, but only a
        // true getRandomHit result detonates the mine.
        if(stat != 1)return;

        GameObject ht = col.gameObject;
        if(ht){
            PlayerControl hp = ht.GetComponent("PlayerControl") as PlayerControl;
            if(hp){
                target_char = hp;
                if(hp.getRandomHit()){
                    stat = 2;   // hit               
                }
		    	
	        }
	    }
    }


	public virtual void Main(){


	}


}
