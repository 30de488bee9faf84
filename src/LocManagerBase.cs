using UnityEngine;

/// <summary>
/// (다국어 매니저 Base) : LocManager의 Base
/// </summary>
abstract class LocManagerBase
{
    /// <summary>
    /// (Init) : LocManager 생성 후 바로 실행
    /// </summary>
    abstract internal void Init();
    /// <summary>
    /// (GetText) : 지정된 TEXT_ENUM과 XXXX에 맞는 텍스트 반환
    /// </summary>
    /// <param name="num"> 지정된 TEXT_ENUM 번호 </param>
    /// <param name="param"> 다수의 인자값 </param>
    /// <returns> 지정된 TEXT_ENUM과 XXXX에 맞는 텍스트 </returns>
    abstract internal string GetText(int num, TextParams param);
    /// <summary>
    /// (GetSoundName) : 지정된 LANG_USE_SOUND에 맞는 오디오 클립 명칭 반환
    /// </summary>
    /// <param name="num"> 지정된 LANG_USE_SOUND 번호 </param>
    /// <returns> 지정된 LANG_USE_SOUND에 맞는 오디오 클립 명칭 </returns>
    abstract internal string GetSoundName(int num);
    /// <summary>
    /// (GetGameName) : 게임 타이틀 반환
    /// </summary>
    /// <returns> 게임 타이틀 </returns>
    abstract internal GameType GetGameName();
}
