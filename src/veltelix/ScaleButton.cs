using UnityEngine;

namespace veltelix
{
    /// <summary>
    /// A button that NGUI tells of presses and clicks: a press scales target by scale and the
    /// release restores it; a click plays the click sound (when sound is set) and runs callBack,
    /// clickCallBack and clickTarget's clickMethod with clickParam. Without a target the button
    /// scales itself.
    /// </summary>
    public class ScaleButton : MonoBehaviour
    {
        public GameObject target;
        public float scale = 0.9f;
        public GameObject clickTarget;
        public string clickMethod;
        public string clickParam;
        public CallBack callBack;
        public EventDelegate clickCallBack;
        public EventDelegate downCallBack;
        public EventDelegate upCallBack;
        public bool sound = true;

        public bool isScale { get; private set; }

        Vector3 normalScale;

        void Awake()
        {
            if (target == null)
                target = gameObject;
        }

        void OnPress(bool isPressed)
        {
            if (isPressed)
            {
                scaleButton();
                if (downCallBack != null)
                    downCallBack.Execute();
            }
            else
            {
                normalButton();
                if (upCallBack != null)
                    upCallBack.Execute();
            }
        }

        void OnClick()
        {
            if (sound)
                SoundManager.GetInstance().playClickEffect(GameDefine.ClickEffect);
            if (callBack != null)
                callBack();
            if (clickCallBack != null)
                clickCallBack.Execute();
            if (clickTarget != null && !string.IsNullOrEmpty(clickMethod))
                clickTarget.SendMessage(clickMethod, clickParam, SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>Scales target from the scale it has now; a second call does nothing.</summary>
        public void scaleButton()
        {
            if (isScale)
                return;
            isScale = true;
            normalScale = target.transform.localScale;
            target.transform.localScale = normalScale * scale;
        }

        /// <summary>Gives target back the scale it had before scaleButton.</summary>
        public void normalButton()
        {
            if (!isScale)
                return;
            isScale = false;
            target.transform.localScale = normalScale;
        }
    }
}
