// Stand-in for UFPS, the first-person player kit: the player's damage handler, whose MaxHealth the
// game sets. The kit's weapons hurt what they hit by sending it the message Damage with a float.
public class vp_FPPlayerDamageHandler : UnityEngine.MonoBehaviour
{
	public float MaxHealth;
}
