/*
 * Floats a TextMesh score up to _fDy above its spawn point while fading its text colour to zero
 * alpha, and destroys it when alpha reaches zero. It advances only during gameplay, level complete
 * or game over.
 */
using UnityEngine;

public class ScoreAnimation : MonoBehaviour 
{
	GameManager mGameManager;
	
	public float _fDy;
	
	public float _fMoveSpeed;
	public float _fFadeOutSpeed;
	float mfAlpha;
	
	Vector3 mv3Pos;
	
	TextMesh mtMesh;
	Color mcColor;
	
	void Start () 
	{
		mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		mv3Pos = transform.position;
		
		mtMesh = gameObject.GetComponent<TextMesh>();
		mcColor = mtMesh.color;
		
		mfAlpha = 1;
		
	}
	
	void Update () 
	{
		if(mGameManager.IsGamePlayActive == true || mGameManager.IsLevelComplete == true || mGameManager.IsGameOver == true)
		{
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(mv3Pos.x, mv3Pos.y + _fDy, mv3Pos.z),Time.deltaTime * _fMoveSpeed );
			
			mfAlpha = Mathf.MoveTowards(mfAlpha, 0 ,Time.deltaTime * _fFadeOutSpeed);
			mtMesh.color = new Color(mcColor.r, mcColor.g, mcColor.b, mfAlpha);
			
			if(mfAlpha == 0)
			{
				Destroy(gameObject);
			}
		}
	}
}
