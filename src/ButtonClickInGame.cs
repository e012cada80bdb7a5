/*
 * Turns touch input on named UI elements into shared input state on the InputControl found at
 * Start. The GameObject's own name picks the behaviour, so one component serves several buttons.
 * "Shoot" sets and clears fireHold. "DirectionSwipe" turns drag movement into lookX and lookY, and
 * zeroes them when a drag happens outside GamePlay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonClickInGame : MonoBehaviour , IPointerUpHandler , IPointerDownHandler , IBeginDragHandler , IDragHandler , IEndDragHandler
{

	private InputControl _inputScript;


	private Vector2 stPoint;
	private Vector2 endPoint;

	// Use this for initialization
	void Start () 
	{
		_inputScript = FindObjectOfType<InputControl>();
	}


	/// <summary>
	/// Runs in any game state, so releasing Shoot always clears fireHold.
	/// </summary>
	public void OnPointerUp (PointerEventData eventData)
	{
		switch(gameObject.name)
		{
		case "Shoot":
			_inputScript.fireHold = false;
			break;

		}
	}

	public void OnPointerDown (PointerEventData eventData)
	{
		if (StaticVariables.mGameState != e_GAME_STATE.GamePlay) {
			return;
		}

		switch(gameObject.name)
		{
		case "Shoot":
			_inputScript.reloadPress = false;
			// Firing doesn't start while a grenade is held.
			if(!_inputScript.grenadeHold) {
				_inputScript.fireHold = true;
			}
			break;
		}
	}

	// event while swiping on screen
	public void OnBeginDrag (PointerEventData eventData)
	{
		if(gameObject.name != "DirectionSwipe") {
			return;
		}

		if(StaticVariables.mGameState != e_GAME_STATE.GamePlay) {
			ResetPoint();
			return;
		}

		stPoint = eventData.position;
	}

	public void OnDrag (PointerEventData eventData)
	{
		if(gameObject.name != "DirectionSwipe") {
			return;
		}
		if(StaticVariables.mGameState != e_GAME_STATE.GamePlay) {
			ResetPoint();
			return;
		}
			
		endPoint = eventData.position;

		SetDeltaValues();
	}

	public void OnEndDrag (PointerEventData eventData) 
	{
		if(gameObject.name != "DirectionSwipe") {
			return;
		}

		if(StaticVariables.mGameState != e_GAME_STATE.GamePlay) {
			ResetPoint();
			return;
		}
			
		endPoint = eventData.position;

		SetDeltaValues();
		ResetPoint();
	}

	/// <summary>
	/// Adds the movement since the previous drag event, scaled by 0.01, to the look values.
	/// Dragging from x 100 to x 150 gives delX -50 and raises lookX by 0.5. Moving stPoint up to
	/// endPoint makes each call count only new movement. The totals build up until ResetPoint
	/// zeroes them.
	/// </summary>
	void SetDeltaValues() {
		float delX = stPoint.x - endPoint.x;
		float delY = stPoint.y - endPoint.y;

		stPoint = endPoint;

		_inputScript.lookX -= delX * 0.01f;
		_inputScript.lookY -= delY * 0.01f;
	}

	void ResetPoint() {
		stPoint = Vector2.zero;
		endPoint = Vector2.zero;

		_inputScript.lookX = 0f;
		_inputScript.lookY = 0f;
	}
}
