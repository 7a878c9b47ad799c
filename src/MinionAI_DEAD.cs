/*
 * Passive behaviour: a dead minion does nothing by itself and is only acted on by other minions'
 * AIs.
 */
using UnityEngine;

public class MinionAI_DEAD : MinionAI
{
    public override void Update()
    {

    }

    protected override void Init()
    {

    }
}
