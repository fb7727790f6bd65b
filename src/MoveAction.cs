/*
 * Finds a model's right or left hand bone by name, trying the "Bip01" naming first and then
 * "Bip001", and returns null if neither exists.
 */
using UnityEngine;

/**
 * 移动上通用操作
 * */
public class MoveAction : MonoBehaviour
{

    /**获取手部具体接口*/
    public static Transform getHandTF(Transform model, bool isRightHand)
    {
        Transform handTF = null;

        if (isRightHand)
        {
            handTF = model.transform.GetTransform("Bip01 R Hand");       //右手

            if (handTF == null)
            {
                handTF = model.transform.GetTransform("Bip001 R Hand");
            }
        }
        else
        {
            handTF = model.transform.GetTransform("Bip01 L Hand");      //左手

            if (handTF == null)
            {
                handTF = model.transform.GetTransform("Bip001 L Hand");
            }
        }

        return handTF;
    }

}
