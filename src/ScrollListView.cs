/*
 * Names the axes a scroll list may move along and the phases a scroll goes through.
 */
using UnityEngine;

public enum eScrollType
{
	ScorllNone = 0,
	ScorllVertical,
	ScorllHorizontal,
	ScorllAll
};

public enum eScrollState
{
	Scorll_Selected = 0,
	Scorll_Moved,
	Scorll_Thrown,
	Scorll_HitBound,
	Scorll_Settled
	
};
