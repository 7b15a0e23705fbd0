/*
 * Declares shared enums only; the month and result-code values follow the zero-based Android
 * Calendar months and the Android Activity result constants, where RESULT_OK is -1.
 */
using UnityEngine;
public enum FacebookProfileImageSize
{
	large,
	normal,
	small,
	square
}

public enum FBAppRequestState {
	Pending,
	Deleted
}

public enum FBAppRequestActionType {
		
	Send,
	AskFor,
	Turn,
	Undefined
}

public enum GADBannerSize
{
	BANNER=1,
	SMART_BANNER=2,
	FULL_BANNER=3,
	LEADERBOARD=4,
	MEDIUM_RECTANGLE=5
}

public enum AndroidMonth
{
	JANUARY=0,
	FEBRUARY=1,
	MARCH=2,
	APRIL=3,
	MAY=4,
	JUNE=5,
	JULY=6,
	AUGUST=7,
	SEPTEMBER=8,
	OCTOBER=9,
	NOVEMBER=10,
	DECEMBER=11
}

public enum AdroidActivityResultCodes
{
	RESULT_OK = -1,    
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1
}
