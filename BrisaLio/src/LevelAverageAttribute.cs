/*
 * Holds one set of combat attributes for a level (damage, HP, defences, speeds, critical values)
 * plus a total score, behind a single lazily created shared instance. getData fills every field
 * from an SFS array and saveData writes them back. Both use the same fixed order of 22 ints, so
 * the two methods must change together.
 */
using Sfs2X.Entities.Data;

public class LevelAverageAttribute
	{

		/// <summary>
		/// The shared object returned by getInstance. It is created on the first request and then
		/// kept.
		/// </summary>
		private   static LevelAverageAttribute instance;


		private   int level;//等级

		public int getDamage ()
		{
				return damage;
		}
		
		public void setDamage (int damage)
		{
				this.damage = damage;
		}
		private   int damage;//攻击力
		private   int actormax_hp;//HP
		private   int actormax_sp;//SP
		private   int def;//防御
		private   int mdef;//魔抗
		private   int str;//力量
	
		
		private   int min;//最小攻击
	
		private   int intt;//智力
		
		private   int vit;//体力
	
		
		private   int hit;//最大命中数
		
		private   int flee;//回避
	
		private   int wsdef;//武器抵挡
		
		private   int defdamage;//抵抗伤害值


		private   int turedamage;//真伤

		private   int turedef;//真防


                private   int speed2;//移动速度

		private   int speed1;//攻击速度

		private   int crt1;//暴击成功

		private   int crt;//暴击率

		private   int nu;//连击出招间隔

		 /// <summary>
		 /// totalScore is the last of the 22 values in both getData and saveData.
		 /// </summary>
		 private int totalScore;//评分
		 public int getTotalScore ()
		{
	     	return totalScore;
		}
		
	     public void setTotalScore (int totalScore)
			 {
			 this.totalScore = totalScore;
		 }


		/// <summary>
		/// Creates the instance the first time it is asked for. Later calls return the same object,
		/// so values set through it are seen by every caller.
		/// </summary>
		public static LevelAverageAttribute getInstance ()
		{
				if (instance == null) {
						instance = new LevelAverageAttribute ();
				}
				return instance;
		}

		public int getLevel ()
		{
				return level;
		}
		
		public void setLevel (int level)
		{
				this.level = level;
		}
		


		public int getActormax_hp ()
		{
				return actormax_hp;
		}
		
		public void setActormax_hp (int actormax_hp)
		{
				this.actormax_hp = actormax_hp;
		}

		public int getActormax_sp ()
		{
				return actormax_sp;
		}
		public void setActormax_sp (int actormax_sp)
		{
				this.actormax_sp = actormax_sp;
		}
		


		public int getDef ()
		{
				return def;
		}
		
		public void setDef (int def)
		{
				this.def = def;
		}


		public int getMdef ()
		{
				return mdef;
		}
		
		public void setMdef (int mdef)
		{
				this.mdef = mdef;
		}


		public int getStr ()
		{
				return str;
		}
		
		public void setStr (int str)
		{
				this.str = str;
		}


		public int getMin ()
		{
				return min;
		}
		
		public void setMin (int min)
		{
				this.min = min;
		}

		public int GetIntt ()
		{
				return intt;
		}
		
		public void setIntt (int intt)
		{
				this.intt = intt;
		}

		public int getVit ()
		{
				return vit;
		}
		public void setVit (int vit)
		{
				this.vit = vit;
		}
		

				public int getHit ()
		{
				return hit;
		}
		
		public void setHit (int hit)
		{
				this.hit = hit;
		}


		public int getFlee ()
		{
				return flee;
		}
		
		public void setFlee (int flee)
		{
				this.flee = flee;
		}


		public int getWsdef ()
		{
				return wsdef;
		}
		public void setWsdef (int wsdef)
		{
				this.wsdef = wsdef;
		}
		

		public int getDefdamage ()
		{
				return defdamage;
		}
		
		public void setDefdamage (int defdamage)
		{
				this.defdamage = defdamage;
		}



		public int getTuredamage ()
		{
				return turedamage;
		}
		
		public void setTuredamage (int turedamage)
		{
				this.turedamage = turedamage;
		}


		public int getTuredef ()
		{
				return turedef;
		}
		
		public void setTuredef (int turedef)
		{
				this.turedef = turedef;
		}



		public int getSpeed2 ()
		{
				return speed2;
		}
		
		public void setSpeed2 (int speed2)
		{
				this.speed2 = speed2;
		}


		public int getSpeed1 ()
		{
				return speed1;
		}
		
		public void setSpeed1 (int speed1)
		{
				this.speed1=speed1;
		}

		
		
		public int getCrt1 ()
		{
				return crt1;
		}
		public void setCrt1 (int crt1)
		{
				this.crt1=crt1;
		}


		
		public int getCrt ()
		{
				return crt;
		}
		
		public void setCrt (int crt)
		{
				this.crt=crt;
		}


		public int getNu ()
		{
				return nu;
		}
		
		public void setNu (int nu)
		{
				this.nu=nu;
		}

		/// <summary>
		/// Reads 22 consecutive ints starting at index, in field order from level to totalScore,
		/// and returns the position after the last one. For example, index 10 returns 32, so a
		/// caller can go on reading further records from the same array.
		/// </summary>
		public int getData (ISFSArray sfsa, int index)
		{
				// level comes first. Nothing here checks what each int means, so a sender that
				// uses another order puts each value into the wrong attribute.
				setLevel (sfsa.GetInt (index++));
				setDamage (sfsa.GetInt (index++));
				setActormax_hp (sfsa.GetInt (index++));
				setActormax_sp (sfsa.GetInt (index++));
				setDef (sfsa.GetInt (index++));
				setMdef (sfsa.GetInt (index++));
				setStr (sfsa.GetInt (index++));
				setMin (sfsa.GetInt (index++));
				setIntt (sfsa.GetInt (index++));
				setVit (sfsa.GetInt (index++));
				setHit (sfsa.GetInt (index++));
				setFlee (sfsa.GetInt (index++));
				setWsdef (sfsa.GetInt (index++));
				setDefdamage (sfsa.GetInt (index++));
				setTuredamage (sfsa.GetInt (index++));
				setTuredef (sfsa.GetInt (index++));
				setSpeed2 (sfsa.GetInt (index++));
				setSpeed1 (sfsa.GetInt (index++));
				setCrt1 (sfsa.GetInt (index++));
				setCrt (sfsa.GetInt (index++));
				setNu (sfsa.GetInt (index++));
				setTotalScore (sfsa.GetInt (index++));
				return index;
		}
		
		/// <summary>
		/// Appends the same 22 values in the same order getData reads them, so an array written
		/// here and read back from its start restores every field. It reads the fields directly
		/// rather than through the getters.
		/// </summary>
		public void saveData (ISFSArray sfsa)
		{
			
				
				sfsa.AddInt(level);
				sfsa.AddInt(damage);
				sfsa.AddInt(actormax_hp);
				sfsa.AddInt(actormax_sp);
				sfsa.AddInt(def);
				sfsa.AddInt(mdef);
				sfsa.AddInt(str);
				sfsa.AddInt(min);
				sfsa.AddInt(intt);
				sfsa.AddInt(vit);
				sfsa.AddInt(hit);
				sfsa.AddInt(flee);
				sfsa.AddInt(wsdef);
				sfsa.AddInt(defdamage);
				sfsa.AddInt(turedamage);
				sfsa.AddInt(turedef);
				sfsa.AddInt(speed2);
				sfsa.AddInt(speed1);
				sfsa.AddInt(crt1);
				sfsa.AddInt(crt);
				sfsa.AddInt(nu);
				// Nothing marks the end of the record, so a reader must know it spans exactly 22
				// ints.
				sfsa.AddInt(totalScore);
		}

	}
