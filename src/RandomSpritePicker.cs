/// <summary>
/// Every half second picks a random ground sprite and, if any air sprites are set, a random air
/// sprite. Hurdles read the current pair through the static instance that Start assigns.
/// </summary>
[System.Serializable]
public class RandomSpritePicker : UnityEngine.MonoBehaviour
{
	[System.NonSerialized]
	public static RandomSpritePicker instance;
	public UnityEngine.Sprite[] spriteRandomGround;
	public UnityEngine.Sprite[] spriteRandomAir;
	public UnityEngine.Sprite spriteCurrentGround;
	public UnityEngine.Sprite spriteCurrentAir;
	public virtual void Start ()
	{
		instance = this;
		StartCoroutine(RandomSpritePickerFunction());
	}
	public virtual System.Collections.IEnumerator RandomSpritePickerFunction ()
	{
		for (;;) {
			yield return new UnityEngine.WaitForSeconds(0.5f);
			// Integer Random.Range excludes its upper bound, so four sprites give an index from 0
			// to 3. The ground array needs at least one entry.
			spriteCurrentGround = spriteRandomGround[UnityEngine.Mathf.RoundToInt(UnityEngine.Random.Range(0, spriteRandomGround.Length))];
			if (spriteRandomAir.Length != 0)
				spriteCurrentAir = spriteRandomAir[UnityEngine.Mathf.RoundToInt(UnityEngine.Random.Range(0, spriteRandomAir.Length))];
		}
	}
}
