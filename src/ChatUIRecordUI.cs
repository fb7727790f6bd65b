/*
 * Records voice through a native call when the hold button is pressed, then sends the recognised
 * text and audio as a chat message of the current type. MobileControl.recordCallback routes the
 * native reply to recordResult, which splits it into fields. On success the text is taken from
 * field 4 and base64 audio from field 5, sent by sendReconitionResult, and resetState restores
 * sound, the UI and the flags.
 */
using UnityEngine;
using System;

/// <summary>
/// ssdk录音只支持安卓系统调用，输出.spx格式语音 服务器支持的录音格式也为.spx(demo录音格式则为.amr)
/// </summary>
public class ChatUIRecordUI : MonoBehaviour
{
    public SimpleDelegate.BoolDelegate onRecord;
    private UIEventListener _recordHoldBtn;
    private GameObject _recordMesObj;
    private UILabel _recordMes;
    private Transform _transform;
    public int curChatType;
    bool _isRecording;
    bool _initedRecord;

    #region 

    public void initComponent()
    {
        _transform = base.transform;
        _recordMesObj = _transform.Find("recordMesObj").gameObject;
        _recordMesObj.SetActive(false);
        _recordMes = _transform.Find("recordMesObj/recordMes").GetComponent<UILabel>();
        _recordHoldBtn = _transform.Find("recordHoldBtn").GetComponent<UIEventListener>();
        // Pressing starts a recording. Releasing only clears _isRecording and does not stop or
        // send anything.
        _recordHoldBtn.onPress = recordHandler;
        
    }


    public void updateByModle()
    {
        _isRecording = false;
    }

    /// <summary>
    /// ChatUIMainItem uses the same 660 to turn the received audio length into playback seconds.
    /// </summary>
    public const int _byteLengthPerSecond = 660;
    private byte[] _curRecordData;

    void recordHandler(GameObject go, bool state)
    {
        if (state)
        {
            // A second press while a recording is running is ignored.
            if (_isRecording)
            {
                return;
            }
            _isRecording = true;
            _initedRecord = false;
            if (onRecord != null)
            {
                onRecord(true);
            }
            MobileControl.curRecordObj = gameObject;
            SoundController.instance.quiet(true);

            // The callback is set before the native call so the reply reaches recordResult.
            // resetState clears it again.
            MobileControl.recordCallback = recordResult;
            MobileControl.callCurActivity("starRecord", MobileControl.CallerChatRecord, GameData.itn.mp.sdk_yuyintoken, "2");
        }
        else
        {
            _isRecording = false;
        }
    }

    /// <summary>
    /// Common cleanup for success, failure and timeout. It shows the message only when one is
    /// given, turns game sound back on, hides the prompt, and notifies onRecord with false.
    /// </summary>
    void resetState(string errorMes)
    {
        if (!string.IsNullOrEmpty(errorMes))
        {
            MyLog.LogWarning("recordui error " + errorMes);
            ToolTipManager.instance.showNormalMes(errorMes);
        }
        TimerUtil.instance.unregistRepeatFunc(requestRecognitionResultMax);
        _isRecording = false;
        _initedRecord = false;
        SoundController.instance.quiet(false);
        _recordMesObj.SetActive(false);
        MobileControl.recordCallback = null;
        if (onRecord != null)
        {
            onRecord(false);
        }

    }

    #endregion

    #region android 原生调用 http://www.nuance.com/ucmprod/groups/saas_app_dev/documents/user_information/na_428936.pdf

    public void recordResult(string mes)
    {
        string[] infos = mes.Split(FNSdkCallbackUnity.SeparatorChar);
        requestRecognitionResult(infos);
    }

    private void requestRecognitionResult(string[] infos)
    {
        string result = string.Empty;
        // Field 3 equal to "1" means success. Any other value drops the audio and ends here.
        if (infos[3] == "1")
        {
            result = infos[4];
            _curRecordData = Convert.FromBase64String(infos[5]);
        }
        else
        {
            // On failure nothing is sent; the state is reset and the error is shown.
            result = "语音识别异常";
            _curRecordData = null;
            resetState(result);
            return;
        }
        sendReconitionResult(result);
    }

    #endregion

    void sendReconitionResult(string rMes)
    {
        
        // Each chat type has its own protocol id. Private chat sends only when curSecretUid is
        // greater than 0, and types other than 0, 1, 3 and 4 send nothing, but the state is still
        // reset.
        if (curChatType == 0)
        {
            MyLog.LogWarning("send world chat record byte len " + _curRecordData.Length);
            ChatProtoHandler.sendMes(641u, false, rMes, _curRecordData,0);
        }
        else if (curChatType == 1)
        {
            int uid = GameData.itn.mp.playChatMan.curSecretUid;
            if (uid > 0)
            {
                MyLog.LogWarning("send secret " + uid + " chat record byte len " + _curRecordData.Length);
                ChatProtoHandler.sendMes(643u, false, rMes, _curRecordData, uid);
            }
        }
        else if (curChatType == 3)
        {
            MyLog.LogWarning("send team chat record byte len " + _curRecordData.Length);
            ChatProtoHandler.sendMes(644u, false, rMes, _curRecordData,0);
        }
        else if (curChatType == 4)
        {
            MyLog.LogWarning("send battle chat record byte len " + _curRecordData.Length);
            ChatProtoHandler.sendMes(642u, false, rMes, _curRecordData, 0);
        }
        resetState(string.Empty);
    }

    void requestRecognitionResultMax()
    {
        resetState("语音识别超时");
    }

}
