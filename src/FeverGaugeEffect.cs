/*
 * Drives a two-bar fever gauge: the yellow bar shows the current level, and the red bar trails it
 * down after damage. During fever both bars drain to zero over the fever time while the Fever_On
 * sprite flashes. When that time runs out, the gauge resets and SceneManager.FeverEnd is called.
 */
using UnityEngine;

public class FeverGaugeEffect : MonoBehaviour {
	public UIProgressBar Fever_Yellow;
	public UIProgressBar Fever_Red;
	public PackedSprite Fever_Off;
	public PackedSprite Fever_On;
	
	private enum State { None, Damaged, Fever };
	private State state = State.None;
	
	private float fFeverTime = 0.0f;
	
	private float fTime = 0.0f;
	
	private bool bFeverAlpha = true;

    void Start()
    {
		Fever_Yellow.Value = 0.0f;
        Fever_Red.Value = 0.0f;
		Fever_Off.Color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		Fever_On.Color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
    }

    void Update()
    {
		switch (state)
        {
		case State.Damaged:
			// Red closes 5 times its gap per second. With red 0.8, yellow 0.5 and a 0.02 s frame,
			// red becomes 0.8 - 0.3*0.1 = 0.77, and it snaps to yellow once the gap is under
			// 0.001.
			Fever_Red.Value = Fever_Red.Value - (Fever_Red.Value - Fever_Yellow.Value) * Time.deltaTime * 5;
			if (Fever_Red.Value - Fever_Yellow.Value < 0.001f)
            {
				Fever_Red.Value = Fever_Yellow.Value;
				state = State.None;
			}
			break;
		case State.Fever:
			fTime += Time.deltaTime;
			Fever_Yellow.Value = 1.0f - fTime / fFeverTime;
			Fever_Red.Value = 1.0f - fTime / fFeverTime;
			// Alpha drops by 5 per second while the sprite grows, so each flash lasts about 0.2 s
			// before resetting to full alpha and unit scale.
			Fever_On.Color -= new Color(0.0f, 0.0f, 0.0f, Time.deltaTime * 5.0f);
			Fever_On.transform.localScale += new Vector3(Time.deltaTime * 2, Time.deltaTime * 4, 0);
			if (Fever_On.Color.a < 0)
            {
				Fever_On.Color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				Fever_On.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			}
			
			if (fTime > fFeverTime)
            {
				Fever_Yellow.Value = 0.0f;
                Fever_Red.Value = 0.0f;
				Fever_On.Color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
				state = State.None;
				SceneManager.instance.FeverEnd();
			}


			break;
		}
	}

	public void SetFeverGauge(float fCurFeverGauge, float fMaxFeverGauge)
    {
		Fever_Yellow.Value = fCurFeverGauge / fMaxFeverGauge;
	    Fever_Red.Value = fCurFeverGauge / fMaxFeverGauge;
    }
	
	public void Damaged( float fCurFeverGauge, float fMaxFeverGauge )
    {
		state = State.Damaged;
		// Only yellow drops at once, and red follows in Update. The first argument is subtracted
		// as a fraction of the max.
		Fever_Yellow.Value -= fCurFeverGauge / fMaxFeverGauge;
	}
	public void FeverStart( float fFeverTime )
    {
		state = State.Fever;
		Fever_Yellow.Value = 1.0f;
        Fever_Red.Value = 1.0f;
		Fever_On.Color = new Color( 1.0f, 1.0f, 1.0f, 1.0f );
		this.fFeverTime = fFeverTime;
		fTime = 0.0f;
	}
}
