/*
 * Plays music and sound effects by clip name from two inspector-filled lists. Music goes through
 * one looping AudioSource and effects through a fixed pool of AudioSources. Awake keeps the
 * SoundManager cached by Singleton and destroys any other copy before building the sources. Update
 * reapplies mute, or each clip's list volume, every frame by matching the source's clip reference,
 * so volume edits take effect while a clip plays.
 */
using UnityEngine;
//ゲームBGMデータクラス
//音量変更用に0〜1にするアトリビュート付き
[System.Serializable]
public class BGM
{
	[SerializeField] AudioClip clip;
	[MyRange(0, 1)] public float volume = 1;
	//外部から読み取り用
	public AudioClip Clip {
		// Unity's overloaded comparison makes a destroyed clip come back as a plain null here.
		get { return clip != null ? clip : null; }
	}
}
 
//ゲームSEデータクラス
//音量変更用に0〜1にするアトリビュート付き
[System.Serializable]
public class SE
{
	[SerializeField] AudioClip clip;
	[MyRange(0, 1)] public float volume = 1;
	//外部から読み取り用
	public AudioClip Clip {
		get { return clip != null ? clip : null; }
	}
}
 
//サウンド管理シングルトンクラス
public class SoundManager : Singleton<SoundManager>
{
    //Inspectorでミュートにするかどうか
    public bool bgm_mute = false;
    public bool se_mute = false;
    [SerializeField] BGM[] bgm_list;
    [SerializeField] SE[] se_list;
    //ゲームBGM再生用
    AudioSource bgm_source;
    //単発ゲームSE再生用
    AudioSource[] se_source;
    //ゲームSE同時発生数
    public int se_source_num = 5;
 
    /// <summary>
    /// Instance caches the first SoundManager it finds. Any other copy, including one in a later
    /// scene, destroys its whole GameObject and skips the setup below.
    /// </summary>
    void Awake ()
    {
        //すでに他のSoundManagerが存在してたら自分を破棄
        //シーンによってマネージャが分かれることは少ないでしょうから
        if (this != SoundManager.Instance) {
            Destroy (gameObject);
            return;
        }
        //ゲーム中は削除されないように
        DontDestroyOnLoad (gameObject);
        //BGM鳴らすようのオーディオを追加
        bgm_source = gameObject.AddComponent<AudioSource> ();
        bgm_source.loop = true;
        //SE鳴らすようのオーディオを追加
        se_source = new AudioSource[se_source_num];
        // The pool size is read only here, so changing se_source_num after Awake has no effect. At
        // the default of 5, five different effects can sound at once.
        for (int i = 0; i < se_source.Length; i++) {
            se_source [i] = gameObject.AddComponent<AudioSource> ();
        }
    }
 
    void Start ()
    {
    }
	
    void Update ()
    {
        //ミュート処理
        if (bgm_mute) {
            //現在のBGM音量を0に
            bgm_source.volume = 0;
        } else {
            //再生中のBGMから音量取得して再生中のBGM音量更新
            foreach (BGM data in bgm_list) {
                if (bgm_source.clip == data.Clip) {
                    bgm_source.volume = data.volume;
                    break;
                }
            }
        }
        if (se_mute) {
            //各SEの音量を0に
            foreach (AudioSource source in se_source) {
                source.volume = 0;
            }
        } else {
            //再生中にSEから音量取得して再生中の各SE更新
            foreach (SE data in se_list) {
                // Every source holding this clip gets the entry's volume. If two entries share a
                // clip, the later entry's volume wins.
                foreach (AudioSource source in se_source) {
                    if (source.clip == data.Clip) {
                        source.volume = data.volume;
                    }
                }
            }
        }

    }
	
    //指定のBGMを鳴らす関数
    public void PlayBGM (string arg_name, bool arg_loop = true)
    {
        //音が重複しないように再生してる音がリストで指定されていたら何もしない

		if (bgm_source.clip!=null && bgm_source.clip.name == arg_name) {
			// A request for music that is already playing is ignored so it does not restart. A
			// paused or stopped clip with that name falls through and is played again from the
			// start.
			if(bgm_source.isPlaying == true){
				return;
			}
		}
       
        //リストにある音鳴らす
        foreach (BGM data in bgm_list)
		
        if (data.Clip.name == arg_name) {
            bgm_source.Stop ();
            bgm_source.loop = arg_loop;
            bgm_source.clip = data.Clip;
            bgm_source.Play ();
            return;
        }
		
        Debug.LogWarning ("BGMName \"" + arg_name + "\" Not Found");
    }
 
 
    //現在鳴ってるBGMを止める関数
    public void PauseBGM ()
    {
        // Pause keeps the playback position, whereas StopBGM rewinds. A later PlayBGM of the same
        // name stops the source first, so it starts from the beginning either way.
        bgm_source.Pause ();
    }
 
    //現在鳴ってるBGMを止める関数
    public void StopBGM ()
    {
        bgm_source.Stop ();
    }
 
 
    //指定のSEを鳴らす関数
    public void PlaySE (string arg_name)
    {
					
        //同じ音が同じ種類同時に再生されないようにチェック
        foreach (AudioSource source in se_source) {
            //再生チャンネルsourceにclipが入ってるなら、すでに鳴ってるか確認
            if (source.clip != null && source.clip.name == arg_name) {
                //同じチャンネルで最初から鳴らし直す
                source.Play ();
                // A source that already holds this clip is restarted even if it is still playing,
                // so repeated triggers of one effect never take more than one channel.
                return;
            }
        }
        //再生している音がない空きチャンネルを見つけて再生
        foreach (AudioSource source in se_source) {
            //もし鳴ってないなら
            if (!source.isPlaying) {
                // The first idle source takes the clip. If every source is busy with other
                // effects, nothing plays and the not-found warning is logged even though the name
                // exists.
                foreach (SE data in se_list) {
                    //リストの中身が同じだったら
                    if (data.Clip.name == arg_name) {
                        //鳴らすように
                        source.clip = data.Clip;
                        source.Play ();
                        return;
                    }
                }
            }
        }
        Debug.LogWarning ("SEName \"" + arg_name + "\" Not Found");
    }
 
    //指定のSEが鳴ってるかを調べる
    public bool IsPlaySE(string arg_name){
        //s再生チャンネルから調べる
        foreach (AudioSource source in se_source){
            //再生名が同じなら
            if(source.clip != null && source.clip.name == arg_name){
                //再生中か否か
                return source.isPlaying;
            }
        }
        //鳴ってないなら
        return false;
    }
		
    //指定のSEを止める
    public void StopSE (string arg_name)
    {
        foreach (AudioSource source in se_source) {
            if (source.clip != null && source.clip.name == arg_name) {
                source.Stop ();
            }
        }
    }
	
    //すべてのSEを止める
    public void StopAllSE ()
    {
        foreach (AudioSource source in se_source) {
            source.Stop ();
        }
    }
}
