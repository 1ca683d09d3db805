/*
 * Declares plain enumerations; each value is an implicit int starting at zero, in declaration
 * order.
 */
using UnityEngine;

public enum Arrow_
{
	next_player,back_player,next_oplayer,back_oplayer
}

public enum Key
{
	next,back
}

public enum _setting
{
	Times,Mode,Speaker
}

public enum atn_oplayermation
{
	oddefault,oplayer_in,oplayer_out
}

public enum atn_playermation
{
	ddefault,player_in,player_out
}
