/*
 * Runs the same frame engine as UISpriteAnimation, but end handling is chosen by Yoyo first, then
 * Loop, then stop. At each end, Yoyo sets the direction explicitly instead of toggling it. Play
 * and ReverseAnimation change only IsPlaying and the direction, so the Yoyo and Loop flags set in
 * the inspector keep deciding what happens at the ends.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class UISpriteAnimationPro : MonoBehaviour {
    
    public float FPS = 5;
    public bool Foward = true;
    public bool IsPlaying;
    public bool AutoPlay;
    public bool Loop;
    public bool Yoyo;

    public delegate void OnEventDelegete(int index);

    public OnEventDelegete curDelegete;
    
    private Image mImage;

    private int mCurSpriteIndex;

    private float mdeltaTime;

    public List<Sprite> SpriteFrames;

    /// <summary>
    /// Frame index whose departure plays mSpriteEffect; -1 matches none.
    /// </summary>
    private int mFrameEffect = -1;

    private string mSpriteEffect = string.Empty;

    /// <summary>
    /// Set only by PlayToEnd and kept for every later frame change.
    /// </summary>
    private bool mIsSetNativePixel = true;

    void Update()
    {
        if (!IsPlaying || GetSpriteLength() == 0) return;
        mdeltaTime += Time.deltaTime;
        // The leftover time is discarded on each step; FPS 0 makes the threshold infinite, so no
        // frame advances.
        if (mdeltaTime > 1f / FPS)
        {
            mdeltaTime = 0;
            // Checked against the frame being left, before the index changes.
            if (mCurSpriteIndex == mFrameEffect)
            {
                LMMonoSingleton<SoundManager>.GetInstance().PlaySound(mSpriteEffect);
            }
            if (Foward)
            {
                mCurSpriteIndex++;
            }
            else
            {
                mCurSpriteIndex--;
            }
            if (mCurSpriteIndex >= GetSpriteLength())
            {
                if (Yoyo)
                {
                    // Bounces back from the end to the second-to-last frame. With a single frame it
                    // is clamped to 0.
                    mCurSpriteIndex = GetSpriteLength() - 2;
                    if (mCurSpriteIndex < 0)
                    {
                        mCurSpriteIndex = 0;
                    }
                    Foward = false;
                }
                else if (Loop)
                {
                    mCurSpriteIndex = 0;
                }
                else
                {
                    IsPlaying = false;
                    return;
                }
            }
            else if (mCurSpriteIndex < 0)
            {
                if (Yoyo)
                {
                    // Running backward past frame 0 bounces to frame 1 and turns forward. With one
                    // frame, this is clamped to 0.
                    mCurSpriteIndex = 1;
                    if (mCurSpriteIndex >= GetSpriteLength())
                    {
                        mCurSpriteIndex = GetSpriteLength() - 1;
                    }
                    Foward = true;
                }
                else if (Loop)
                {
                    // A backward loop wraps to the last frame, for example from 0 to 4 with 5
                    // frames.
                    mCurSpriteIndex = GetSpriteLength() - 1;
                }
                else
                {
                    IsPlaying = false;
                    return;
                }
            }
            ChangeAnimOver(mCurSpriteIndex);
        }
    }

    /// <param name="index"></param>
    void ChangeAnimOver(int index)
    {
        // Covers calls made before Awake has cached the Image.
        if (mImage == null)
        {
            mImage = GetComponent<Image>();
        }
        
        mImage.sprite = SpriteFrames[index];
        if (mIsSetNativePixel)
        {
            mImage.SetNativeSize();
        }
        if (curDelegete != null)
        {
            curDelegete(index);
        }
    }

    public void Pause()
    {
        IsPlaying = false;
    }

    void Start () {
        if (AutoPlay)
        {
            Play();
        }
        else
        {
            IsPlaying = false;
        }
    }

    /// <summary>
    /// Because Yoyo is left as it is, a yoyo animation reversed here bounces forward again at frame
    /// 0.
    /// </summary>
    public void ReverseAnimation()
    {
        IsPlaying = true;
        Foward = false;
    }

    public void Stop()
    {
        mCurSpriteIndex = 0;
        ChangeAnimOver(mCurSpriteIndex);
        IsPlaying = false;
    }

    void Awake()
    {
        mImage = GetComponent<Image>();
    }

    /// <summary>
    /// With an empty list the index becomes -1 and ChangeAnimOver throws.
    /// </summary>
    public void SetToEnd()
    {
        mCurSpriteIndex = SpriteFrames.Count - 1;
        ChangeAnimOver(mCurSpriteIndex);
        IsPlaying = false;
    }

    /// <summary>
    /// Resumes from the current frame in the current direction.
    /// </summary>
    public void PlayPositiveForeverAniamtion()
    {
        if (!IsPlaying)
        {
            IsPlaying = true;
        }
    }

    public void SetColor(Color color)
    {
        if (mImage != null)
        {
            mImage.color = color;
        }
    }

    public int GetSpriteLength()
    {
        return SpriteFrames.Count;
    }

    public void Play()
    {
        IsPlaying = true;
        Foward = true;
    }

    /// <param name="isSetNativePixel"></param>
    public void PlayToEnd(bool isSetNativePixel = true)
    {
        // Restarts from frame 0 forward. Whether it stops at the end still depends on Yoyo and
        // Loop.
        mIsSetNativePixel = isSetNativePixel;
        mCurSpriteIndex = 0;
        ChangeAnimOver(mCurSpriteIndex);
        IsPlaying = true;
        Foward = true;
        AutoPlay = true;
    }

    /// <summary>
    /// frame is compared with the index being left in Update, not with the index about to be shown.
    /// </summary>
    public void SetEachSpriteEffect(int frame, string audioEffect)
    {
        mFrameEffect = frame;
        mSpriteEffect = audioEffect;
    }

    /// <summary>
    /// Shows the first frame, then plays forward.
    /// </summary>
    public void ResetAnimation()
    {
        mCurSpriteIndex = 0;
        ChangeAnimOver(mCurSpriteIndex);
        Play();
    }
}
