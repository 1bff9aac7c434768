/// <summary>
/// Holds the outcome of one hit as private fields behind get/set pairs: damage amount, hit
/// animation type, hit effect type, critical and miss flags, and attack type. It does no
/// calculation or checking; each setter stores its value as given and each getter returns it.
/// </summary>
public class RENLETEC_ColliderSendInfo
{
	private float cut_hp;

	private int hit_anim_type;

	private int hit_tx_type;

	private bool isCrtDamage;

	private bool isMiss;

	private int attack_type;

	public float getCut_hp()
	{
		return this.cut_hp;
	}

	public void setCut_hp(float cut_hp)
	{
		this.cut_hp = cut_hp;
	}

	public int getHit_anim_type()
	{
		return this.hit_anim_type;
	}

	public void setHit_anim_type(int hit_anim_type)
	{
		this.hit_anim_type = hit_anim_type;
	}

	public int getHit_tx_type()
	{
		return this.hit_tx_type;
	}

	public void setHit_tx_type(int hit_tx_type)
	{
		this.hit_tx_type = hit_tx_type;
	}

	public bool getIsCrtDamage()
	{
		return this.isCrtDamage;
	}

	public void setIsCrtDamage(bool isCrtDamage)
	{
		this.isCrtDamage = isCrtDamage;
	}

	public bool getIsMiss()
	{
		return this.isMiss;
	}

	public void setIsMiss(bool isMiss)
	{
		this.isMiss = isMiss;
	}

	public int getAttack_type()
	{
		return this.attack_type;
	}

	public void setAttack_type(int attack_type)
	{
		this.attack_type = attack_type;
	}
}
