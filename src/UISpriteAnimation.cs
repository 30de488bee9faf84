/*
 * Plays SpriteFrames on the sibling Image at FPS frames per second, driven from Update. Update
 * advances the index, then handles the ends of the list: it stops, it wraps, or, when both Loop
 * and startToEndToStart are set, it ping-pongs. An optional sound plays on one frame and a
 * callback fires on each shown frame. Public methods mostly set the index and flags, and Update
 * acts on them. ChangeAnimOver indexes SpriteFrames directly, so calls such as Stop on an empty
 * list throw.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class UISpriteAnimation : MonoBehaviour
{
    public float FPS = 5;

    public bool Foward = true;

    public delegate void OnEventDelegete(int index);

    public OnEventDelegete curDelegete = null;

    private Image mImage;

    private int mCurSpriteIndex;

    private float mdeltaTime;

    public List<Sprite> SpriteFrames;


    public bool IsPlaying;

    public bool startToEndToStart;

    public bool AutoPlay;

    public bool Loop;
    /// <summary>
    /// Shows the last frame and stops. With an empty list the index is -1, which throws.
    /// </summary>
    public void SetToEnd()
    {
        mCurSpriteIndex = SpriteFrames.Count - 1;
        ChangeAnimOver(mCurSpriteIndex);
        IsPlaying = false;
    }
    public void Stop()
    {
        mCurSpriteIndex = 0;
        ChangeAnimOver(mCurSpriteIndex);
        IsPlaying = false;
    }

    public void Pause()
    {
        IsPlaying = false;
    }

    void Start()
    {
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
    /// Fetches the Image itself in case this is called before Awake, for example on an inactive
    /// object.
    /// </summary>
    void ChangeAnimOver(int index)
    {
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

    /// <summary>
    /// The sound plays when Update leaves frame index frame. The default of -1 matches no frame.
    /// </summary>
    public void SetSFEachSprite(int frame, string audioEffect)
    {
        mFrameEffect = frame;
        mSpriteEffect = audioEffect;
    }

    private int mFrameEffect = -1;

    private string mSpriteEffect = string.Empty;

    private bool mIsSetNativePixel = true;

    /// <summary>
    /// Restarts forward from frame 0 with ping-pong on. It only bounces if Loop is true; otherwise
    /// it stops at the end. The native-size choice persists for later frames.
    /// </summary>
    public void PlayToEndToStart(bool isSetNativePixel = true)
    {
        mIsSetNativePixel = isSetNativePixel;
        mCurSpriteIndex = 0;
        ChangeAnimOver(mCurSpriteIndex);
        IsPlaying = true;
        Foward = true;
        AutoPlay = true;
        startToEndToStart = true;
    }

    /// <summary>
    /// Runs backward from the current frame and turns off ping-pong, so at the start it wraps to
    /// the last frame if Loop is set, or stops.
    /// </summary>
    public void ReverseAnimation()
    {
        IsPlaying = true;
        Foward = false;
        startToEndToStart = false;
    }


    void Update()
    {
        if (!IsPlaying || GetSpriteLength() == 0) return;
        mdeltaTime += Time.deltaTime;
        // The timer is reset to 0, not reduced, so leftover time is dropped. At FPS 5, a frame
        // advances once more than 0.2 s has built up.
        if (mdeltaTime > 1f / FPS)
        {
            mdeltaTime = 0;
            // The sound check uses the frame being left, before the index moves.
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
                if (Loop)
                {
                    if (startToEndToStart)
                    {
                        // With 5 frames, moving forward past index 4 gives 5, which becomes 3 and
                        // reverses, giving the order 0,1,2,3,4,3,2,1,0,1. A single frame is
                        // clamped to 0.
                        mCurSpriteIndex = GetSpriteLength() - 2;
                        if (mCurSpriteIndex < 0)
                        {
                            mCurSpriteIndex = 0;
                        }
                        Foward = !Foward;
                    }
                    else
                    {
                        mCurSpriteIndex = 0;
                    }
                }
                else
                {
                    IsPlaying = false;
                    return;
                }
            }
            else if (mCurSpriteIndex < 0)
            {
                if (Loop)
                {
                    if (startToEndToStart)
                    {
                        mCurSpriteIndex = 1;
                        if (mCurSpriteIndex >= GetSpriteLength())
                        {
                            mCurSpriteIndex = GetSpriteLength() - 1;
                        }
                        Foward = !Foward;
                    }
                    else
                    {
                        mCurSpriteIndex = GetSpriteLength() - 1;
                    }
                }
                else
                {
                    IsPlaying = false;
                    return;
                }
            }
            // This is reached only when playback continues; the stop paths return before this
            // line.
            ChangeAnimOver(mCurSpriteIndex);
        }
    }


    #region CU

    void Awake()
    {
        mImage = GetComponent<Image>();
    }

    public int GetSpriteLength()
    {
        return SpriteFrames.Count;
    }


    /// <summary>
    /// Resets to the first frame and plays forward with ping-pong cleared.
    /// </summary>
    public void SetToNull()
    {
        mCurSpriteIndex = 0;
        ChangeAnimOver(mCurSpriteIndex);
        Play();
    }

    /// <summary>
    /// Resumes in the current direction without touching the index or flags.
    /// </summary>
    public void PlayPositiveForeverAniamtion()
    {
        if (!IsPlaying)
        {
            IsPlaying = true;
        }
    }

    /// <summary>
    /// Like PlayToEndToStart but without bouncing, so it ends at the last frame unless Loop is set.
    /// </summary>
    public void PlayToEnd(bool isSetNativePixel = true)
    {
        mIsSetNativePixel = isSetNativePixel;
        mCurSpriteIndex = 0;
        ChangeAnimOver(mCurSpriteIndex);
        IsPlaying = true;
        Foward = true;
        AutoPlay = true;
        startToEndToStart = false;
    }

    public void Play()
    {
        IsPlaying = true;
        Foward = true;
        startToEndToStart = false;
    }

    /// <summary>
    /// Does nothing until Awake or ChangeAnimOver has cached the Image.
    /// </summary>
    public void SetColor(Color color)
    {
        if (mImage != null)
        {
            mImage.color = color;
        }
    }
    #endregion
}
