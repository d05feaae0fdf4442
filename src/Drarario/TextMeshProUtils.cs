/*
 * Controls the TextMeshProUGUI on the same GameObject, which Awake looks up once. It sets text and
 * hands vertical moves and fades to DOTweenUtils. SetText, AnchorY and Fade do nothing when no
 * such component was found.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace Drarario
{
    public class TextMeshProUtils : MonoBehaviour
    {
        private TextMeshProUGUI _textMesh;

        void Awake()
        {
            _textMesh = transform.GetComponent<TextMeshProUGUI>();
        }

        public void SetText(string text)
        {
            if (_textMesh == null)
                return;
            _textMesh.SetText(text);
        }
        //Y纵向移动

        public void AnchorY(float endValue, float duration, Ease easeType, Action finishCallback)
        {
            if (_textMesh == null)
                return;
            DOTweenUtils.AnchorY(_textMesh.rectTransform, endValue, duration, easeType, finishCallback);
        }

        public void Fade(float endValue, float duration, System.Action finishCallback)
        {
            if (_textMesh == null)
                return;
            DOTweenUtils.TextFade3(_textMesh, endValue, duration, finishCallback);
        }

        /// <summary>
        /// Needs the component found in Awake: with none, reading preferredHeight throws
        /// NullReferenceException.
        /// </summary>
        public float GetPreferredHeight()
        {
            return _textMesh.preferredHeight;
        }
    }
}
