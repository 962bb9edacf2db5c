/*
 * Lists the run states an action can be in, with not running at zero.
 */
using UnityEngine;

public enum ActionState
{
    ActionNotRunning = 0,
    ActionRun,
    ActionPause,
    ActionComplete,
};
