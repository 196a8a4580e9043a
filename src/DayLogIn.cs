/*
 * Advances a daily login streak kept in UIManager, shows the days already claimed, and lets
 * ReceiveRewards pay that day's gold using the index Start settled.
 */
using UnityEngine;

public class DayLogIn : MonoBehaviour {
    public Transform backSprite;
    public UISprite[] reward;
    public GameObject getSuccess;
    public UILabel rewardLabel;
    public UISlicedSprite rewardSprite;
    public BoxCollider rewardBox;
    public UILabel tipLabel;

    int[] Rewards = new int[] { 100, 250, 500, 750, 1000 };

    void Start () {
        NGUITools.SetActive(getSuccess, false);
        // A previous login yesterday extends the streak, capped at index 4 to stay within Rewards;
        // an older date resets it; a login already today leaves it unchanged.
        if (UIManager.preDay == System.DateTime.Today.AddDays(-1)) {//checkd continue signin
            UIManager.dayLogIndex++;
            if (UIManager.dayLogIndex >= 4) {//checked get all the rewards
                UIManager.dayLogIndex = 4;
            }
        } else if (UIManager.preDay != System.DateTime.Today) {
            UIManager.dayLogIndex = 0;
        }

        for (int i = 0; i < UIManager.dayLogIndex; i++) {
            reward[i].alpha = 1;
        }
        UIManager.preDay = System.DateTime.Today;
        // The marker moves 138 units per day, so index 2 puts it at x = 2.
        backSprite.localPosition = new Vector3(-274 + UIManager.dayLogIndex * 138, 54, 0);
    }

    void ReceiveRewards() {
        rewardLabel.alpha = 0.5f;
        rewardSprite.alpha = 0.5f;
        // Disabling the collider blocks a second claim.
        rewardBox.enabled = false;
        NGUITools.SetActive(getSuccess, true);
        reward[UIManager.dayLogIndex].alpha = 1;
        PlayerManager.AddGold(Rewards[UIManager.dayLogIndex]);
        tipLabel.text = Rewards[UIManager.dayLogIndex].ToString();
    }
}
