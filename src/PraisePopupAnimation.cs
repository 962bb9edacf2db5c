/*
 * Floats a praise sprite up to _fDy above where it started, at _fMoveSpeed, while fading its alpha
 * to zero at _fFadeOutSpeed per second, then destroys it. It moves only during gameplay, level
 * complete or game over. The fade ends it even if the rise is unfinished.
 */
using UnityEngine;

public class PraisePopupAnimation : MonoBehaviour 
{
	GameManager mGameManager;
	
	public float _fDy;
	
	public float _fMoveSpeed;
	public float _fFadeOutSpeed;
	float mfAlpha;
	
	Vector3 mv3Pos;
	
	SpriteRenderer mtRenderer;
	Color mcColor;
	
	void Start () 
	{
		mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		mv3Pos = transform.position;
		
		mtRenderer = gameObject.GetComponent<SpriteRenderer>();
		mcColor = mtRenderer.color;
		
		mfAlpha = 1;
		
	}
	
	void Update () 
	{
		if(mGameManager.IsGamePlayActive == true || mGameManager.IsLevelComplete == true || mGameManager.IsGameOver == true)
		{
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(mv3Pos.x, mv3Pos.y + _fDy, mv3Pos.z),Time.deltaTime * _fMoveSpeed );
			
			mfAlpha = Mathf.MoveTowards(mfAlpha, 0 ,Time.deltaTime * _fFadeOutSpeed);
			mtRenderer.color = new Color(mcColor.r, mcColor.g, mcColor.b, mfAlpha);
			
			if(mfAlpha == 0)
			{
				Destroy(gameObject);
			}
		}
	}
}
