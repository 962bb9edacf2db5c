/*
 * Pop effect for a sprite. It starts at _fStartScale and moves toward _fEndScale at _fScaleSpeed
 * per second. Once it reaches that scale, it fades alpha to zero at _fFadeOutSpeed per second and
 * then destroys its object. It advances only while GameManager reports gameplay active.
 */
using UnityEngine;

public class PopAnimation : MonoBehaviour 
{
	GameManager mGameManager;
	
	public float _fStartScale;
	public float _fEndScale;
	float mfScale;
	
	public float _fScaleSpeed;
	public float _fFadeOutSpeed;
	float mfAlpha;
	bool mbFade;
	
	SpriteRenderer msRenderer;
	Color mcColor;
	
	void Start () 
	{
		mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		
		msRenderer = gameObject.GetComponent<SpriteRenderer>();
		mcColor = msRenderer.color;
		
		mfScale = _fStartScale;
		mfAlpha = 1;
		transform.localScale = new Vector2(mfScale, mfScale);
	}
	
	void Update () 
	{
		if(mGameManager.IsGamePlayActive == true)
		{
			mfScale = Mathf.MoveTowards(mfScale, _fEndScale ,Time.deltaTime * _fScaleSpeed );
			
			transform.localScale = new Vector2(mfScale, mfScale);
			
			
			
			if(mbFade == false)
			{
				// The exact comparison works because MoveTowards returns the target itself once
				// the target is within one step.
				if(mfScale == _fEndScale)
				{
					mbFade = true;
				}
			}
			
			if(mbFade == true)
			{
				mfAlpha = Mathf.MoveTowards(mfAlpha, 0 ,Time.deltaTime * _fFadeOutSpeed);
				msRenderer.color = new Color(mcColor.r, mcColor.g, mcColor.b, mfAlpha);
				
				if(msRenderer.color.a  == 0)
				{
					Destroy(gameObject);
				}
			} 
		}
	}
}
