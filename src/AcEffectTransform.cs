/*
 * Animates one property of Target every frame from the progress value that EffectManager reports.
 * The property can be position, rotation, scale, or sprite or label alpha. OnEnable starts
 * EffectManager's fade, with a random delay and length or with a fixed 0 to MaxTime, and in random
 * mode it also picks the scale bounds and a start offset. Update then passes control to the Effect
 * method chosen by eTransformType. Each Effect method maps progress linearly between its two
 * bounds.
 */
using UnityEngine;

public class AcEffectTransform : MonoBehaviour {
	// どの値を変化させるか.
	public enum TRANSFORM_TYPE {
		SCALE,
		SCALE_RANDOM,
		POSITION,
		ROTATION,
		COLOR,
		SLIDE,
		SCALE_SIDE_X,
		COLOR_FONT
	}
	public TRANSFORM_TYPE eTransformType;
	public GameObject Target;
	public AcEffectControll EffectManager;

	public float MinValue;
	public float MinValueMin;
	public float MaxValue;
	public float MaxValueMin;
	public float MinTime = 0.1f;
	public float MaxTime = 0.3f;
	public float StartTime = 2;
	public bool IsLoop = true;
	public bool IsRandom = true;

	/// <summary>
	/// Random bounds picked in OnEnable; only the SCALE case reads minValue and maxValue, and the
	/// other cases use MinValue and MaxValue directly.
	/// </summary>
	private float minValue;
	private float maxValue;
	private float minamplitude;
	private float maxamplitude;
	private float duration;
	/// <summary>
	/// Offset in [-0.5, 0.5] that is added to progress only by the position, rotation and slide
	/// effects, which moves where in their range they start.
	/// </summary>
	private float startValue;

	void OnEnable()
	{
		if( IsRandom) {
			minValue = Random.Range(MinValueMin, MinValue);
			// maxValue is drawn from at least MaxValueMin above minValue: with MinValueMin 0.8,
			// MinValue 1.0, MaxValueMin 0.2 and MaxValue 1.5, a minValue of 0.9 leaves maxValue in
			// [1.1, 1.5].
			maxValue = Random.Range(minValue+MaxValueMin, MaxValue);
			float s = Random.Range(0.0f, StartTime);
			startValue = Random.Range(0.0f, 1.0f) - 0.5f;
			float mt = Random.Range( MinTime, MaxTime);
			// The third fade argument is the delay plus the run time, e.g. s 1.2 and mt 0.2 give
			// 1.4.
			float dt = s + mt;
			EffectManager.FadeStart(AcEffectControll.DURATION_TYPE.INCREASE, s, dt, IsLoop );
		} else {
			// Without randomness there is no delay, MaxTime is used as is, and minValue, maxValue
			// and startValue keep their earlier values.
			EffectManager.FadeStart(AcEffectControll.DURATION_TYPE.INCREASE, 0.0f, MaxTime, IsLoop );
		}
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		switch(eTransformType) {
			case TRANSFORM_TYPE.POSITION:
				EffectPosition(MinValue, MaxValue);
				break;
			case TRANSFORM_TYPE.ROTATION:
				EffectRotation(MinValue, MaxValue);
				break;
			case TRANSFORM_TYPE.SCALE:
				EffectScale(minValue, maxValue);
				break;
			case TRANSFORM_TYPE.SCALE_RANDOM:
				EffectScaleRandom(MinValue, MaxValue);
				break;
			case TRANSFORM_TYPE.COLOR:
				EffectColor(MinValue, MaxValue);
				break;
			case TRANSFORM_TYPE.COLOR_FONT:
				EffectColorFont(MinValue, MaxValue);
				break;
			case TRANSFORM_TYPE.SLIDE:
				EffectSlide(MinValue, MaxValue);
				break;
			case TRANSFORM_TYPE.SCALE_SIDE_X:
				EffectScaleSideX(MinValue, MaxValue);
				break;
			default:
				break;
		}
	}

	private void EffectPosition( float aMinValue, float aMaxValue )
	{
		// Maps progress p to (p + startValue) times the range plus aMinValue: MinValue 0, MaxValue
		// 100, p 0.3 and startValue 0.1 place the target at (40, 40, 1). x and y always get the
		// same value, so the movement runs along the diagonal.
		duration = (EffectManager.getDuration() + startValue) * (aMaxValue-aMinValue) + aMinValue;
		Target.transform.localPosition = new Vector3(duration, duration, 1.0f);
	}

	private void EffectRotation( float aMinValue, float aMaxValue )
	{
		// An extra 0.5 is taken off, so with startValue 0 a progress of 0.5 gives exactly
		// aMinValue degrees about z.
		duration = (EffectManager.getDuration() + startValue - 0.5f) * (aMaxValue-aMinValue) + aMinValue;
		Target.transform.rotation = Quaternion.Euler( 0, 0, duration );
	}

	private void EffectScale( float aMinValue, float aMaxValue )
	{
		duration = EffectManager.getDuration() * (aMaxValue-aMinValue) + aMinValue;
		Target.transform.localScale = new Vector3(duration, duration, 1.0f );
	}
	private void EffectScaleRandom( float aMinValue, float aMaxValue )
	{
		duration = EffectManager.getDuration() * (aMaxValue-aMinValue) + aMinValue;
		// Width and height move in opposite directions around 1: a value of 1.2 gives a scale of
		// (1.2, 0.8, 1).
		Target.transform.localScale = new Vector3(duration, 2.0f-duration, 1.0f );
	}
	private void EffectScaleSideX( float aMinValue, float aMaxValue )
	{
		duration = EffectManager.getDuration() * (aMaxValue-aMinValue) + aMinValue;
		Target.transform.localScale = new Vector3(duration, 1.0f, 1.0f );
	}
	private void EffectColor( float aMinValue, float aMaxValue )
	{
		duration = EffectManager.getDuration();
		// Target needs a UISprite here and a UILabel for COLOR_FONT; otherwise GetComponent
		// returns null.
		Target.GetComponent<UISprite>().alpha = (aMaxValue-aMinValue) * duration + aMinValue;
	}
	private void EffectColorFont( float aMinValue, float aMaxValue )
	{
		duration = EffectManager.getDuration();
		Target.GetComponent<UILabel>().alpha = (aMaxValue-aMinValue) * duration + aMinValue;
	}
	private void EffectSlide( float aMinValue, float aMaxValue )
	{
		duration = (EffectManager.getDuration()+startValue) * (aMaxValue-aMinValue) + aMinValue;
		// Only x follows the value; y stays at 0 and z at -1.
		Target.transform.localPosition = new Vector3(duration, 0, -1.0f);
	}
}
