/*
 * Shows centre-screen battle messages one at a time. addDisplayItem parents each MsgItem under
 * this panel on first use, makes sure it has a fade-out tween, and queues it in a 20-slot ring
 * buffer. The single DisplayItem moves through Free, Queuing, Display, CanFadeOut and FadeOut,
 * driven by TimerUtil callbacks and the end of the first fade tween. When a message finishes, the
 * manager dequeues the next; a new message arriving while the current one may fade cuts that
 * display short.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FightUICenterTipManager : UIItemBase
{
    private class DisplayItem
    {
        public enum State
        {
            Free = 0,
            Queuing,
            Display,
            CanFadeOut,
            FadeOut
        }

        public delegate void DisplayItemEvent(DisplayItem item);

        private static readonly float StateCount = Enum.GetNames(typeof(State)).Length;

        public DisplayItemEvent onCanFadeOut;
        public DisplayItemEvent onDisplayFinish;

        private MsgItem _item;
        public State state { get; private set; }

        private void turnNextState()
        {
            // Drops any pending timer first, so an early fadeOut cancels the pending CanFadeOut
            // timer.
            TimerUtil.instance.unregistRepeatFunc(turnNextState);
            // Advances by one step and wraps from FadeOut back to Free; oldState holds the state
            // just entered.
            var oldState = this.state = (State)((int)(state + 1) % StateCount);

            if (oldState == State.Display)
            {
                _item.refresh();
                // With displayMinTime 1 and displayMaxTime 3, a message stays at least 1 second
                // and at most 1 + 2 seconds before its fade starts.
                TimerUtil.instance.registRepeatFunc(turnNextState, _item.displayMinTime);
            }

            if (oldState == State.CanFadeOut)
            {
                TimerUtil.instance.registRepeatFunc(turnNextState, _item.displayMaxTime - _item.displayMinTime);
                if (onCanFadeOut != null)
                    onCanFadeOut(this);
            }
            else if (oldState == State.FadeOut)
            {
                var outs = _item.tweenOuts;
                for (int j = 0; j < outs.Length; ++j)
                    outs[j].resetToPlay();
            }
            else if (oldState == State.Free)
            {
                clean();
                if (onDisplayFinish != null)
                    onDisplayFinish(this);
            }
        }

        public void fadeOut()
        {
            if (state == State.CanFadeOut)
                turnNextState();
        }

        public void updateAndPlay(MsgItem item)
        {
            if (item.tweenOuts != null && item.tweenOuts.Length > 0)
            {
                UITweener tween = item.tweenOuts[0];
                List<EventDelegate> onFinish = new List<EventDelegate>();
                // The end of the first out tween moves FadeOut on to Free; the tween's previous
                // onFinished list is replaced.
                onFinish.Add(new EventDelegate(turnNextState));
                tween.onFinished = onFinish;
            }

            _item = item;
            _item.SetActive(true);
            state = State.Queuing;
            turnNextState();
        }

        public void clean()
        {
            if (_item.distroyOnFinished)
            {
                GameObject.Destroy(_item.gameObject);
            }
            else
            {
                _item.SetActive(false);
            }
            _item = null;
            state = State.Free;
        }
    }

    public abstract class MsgItem : UIItemBase
    {
        public UITweener[] tweenOuts;
        public bool hasInit;

        protected UIWidget _widget;

        public bool distroyOnFinished = true;

        public float displayMinTime = 1;

        public float displayMaxTime = 3;

        protected MsgItem()
            : base()
        {

        }

        protected override void initUI()
        {
            base.initUI();
            SetActive(false);
            _widget = transform.GetComponent<UIWidget>();
        }

        public virtual void refresh()
        {
            SetActive(true);
            // Resets alpha so an item reused after fading, when distroyOnFinished is false, is
            // visible again.
            if (_widget)
                _widget.alpha = 1;
        }
    }

    private DisplayItem _displayItem;
    private UdpRingBuffer<MsgItem> _msgItems = new UdpRingBuffer<MsgItem>(20);

    public FightUICenterTipManager(Transform transform)
    {
        initTransform(transform);
        _displayItem = new DisplayItem();
        _displayItem.onCanFadeOut = onItemCanFadeOut;
        _displayItem.onDisplayFinish = onDisplayFinish;
    }

    public void addDisplayItem(MsgItem item)
    {
        if (!item.hasInit)
        {
            var itemTransform = item.transform;
            var itemGameObject = item.gameObject;

            itemTransform.parent = transform;
            itemTransform.localPosition = Vector3.zero;
            itemTransform.localRotation = Quaternion.identity;
            itemTransform.localScale = Vector3.one;

            itemGameObject.layer = gameObject.layer;
            item.hasInit = true;
        }

        // Items without out tweens get a disabled 0.5 second alpha fade from 1 to 0, so
        // DisplayItem always has a first tween to finish on.
        if (item.tweenOuts == null || item.tweenOuts.Length == 0)
        {
            var fade = item.gameObject.AddComponent<TweenAlpha>();
            fade.from = 1;
            fade.to = 0;
            fade.duration = 0.5f;
            fade.enabled = false;
            item.tweenOuts = new UITweener[] { fade };
        }

        _msgItems.Enqueue(item);

        // A free display takes the oldest queued item at once, and one waiting in CanFadeOut is
        // told to fade so the new item shows sooner. In other states the item waits for
        // onDisplayFinish.
        if (_displayItem.state == DisplayItem.State.Free)
        {
            _displayItem.updateAndPlay(_msgItems.Dequeue());
        }
        else if (_displayItem.state == DisplayItem.State.CanFadeOut)
        {
            _displayItem.fadeOut();
        }
    }

    private void onDisplayFinish(DisplayItem item)
    {
        MsgItem nextItem = _msgItems.count > 0 ? _msgItems.Dequeue() : null;
        if (nextItem != null)
        {
            _displayItem.updateAndPlay(nextItem);
        }
    }

    private void onItemCanFadeOut(DisplayItem item)
    {
        // Fades early only when something is waiting; otherwise the message stays until
        // displayMaxTime.
        if (_msgItems.count > 0)
        {
            item.fadeOut();
        }
    }
}
