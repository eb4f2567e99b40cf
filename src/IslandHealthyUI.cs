/*
 * Life and fruit display for the player. Health changes redraw the LifeBar and eaten fruits update
 * a three-digit counter. StartToReduceALife starts a drain of 1 health every reduceLifeDuration
 * seconds after a 6 s wait, unless DebugConfig.DEBUG is set.
 */
using UnityEngine;

public class IslandHealthyUI : CALVIVO_HealthyUI
{

    public override void AnimateHealthChange(int from, int to)
    {
        bar.SetLifeNum(to);
    }

    public LifeBar bar;

    private int fruitNum = 0;

    public float reduceLifeDuration = 2.0f;

    protected override void Start()
    {
        base.Start();
        SetFruitNum(0);
    }

    public void StartToReduceALife()
    {
        if (!DebugConfig.DEBUG)
        {
            InvokeRepeating("ReduceALife", 6f, reduceLifeDuration);
        }
    }

    void ReduceALife()
    {
        GameCommonVar.getCharacterHealth().Damage(1);
    }

    public void AddAFruit()
    {
        fruitNum++;
        SetFruitNum(fruitNum);
        GameCommonVar.getCharacterHealth().addALife();
    }

    public void SetFruitNum(int num)
    {
        // D3 pads to three digits, so 7 shows as "007".
        lifeText.text = string.Format("{0:D3}", num);
    }
}
