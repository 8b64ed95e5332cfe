/*
 * Shows a running frames-per-second figure in a GUIText and keeps one instance alive across scene
 * loads, matched by object name. Start sets the target frame rate and loads the saved pause count
 * and pause stage from PlayerPrefs into public fields. Update averages the per-frame rates over
 * each interval and then resets its counters.
 */
using UnityEngine;

public class Share : MonoBehaviour
{
    // フレームレートの更新間隔
    [SerializeField]
    float interval = 1f;

    // フレームレートの目標値
    [SerializeField]
    int game_fps = 30;
		
		
		//FPSの表示非表示
		[SerializeField]
		bool FpsDrawFlag;

    // カウンタ
    int frame;

    // フレームレートの計測値
    float frameRate;

    // 前フレームの更新時刻
    float now_time;
		
		
		public int PauseCount;
    public string PauseStage;
		
		
    void Awake ()
    {
        // フレームレートを表示するために gui テキスト 初期化
        gameObject.AddComponent <GUIText>();
        guiText.anchor = TextAnchor.LowerLeft;

        // Android では guiText.fontSize を大きくする
				if(Application.platform == RuntimePlatform.Android){
        	guiText.fontSize = 40;
				}
					
				Debug.Log(guiText.font);
				
				// シングルトンは自分1つのみ
				// この処理はUnity２系の古い書き方です
				if( GameObject.Find( gameObject.name ) != gameObject ){
						// GameObject.Find returns the first active object with this name, so a
						// later copy destroys itself here and the earlier survivor stays.
						Destroy( gameObject );
						return;	
				}else{
						DontDestroyOnLoad( gameObject );
				}					



    }

	
	
    void Start ()
    {
        // 目標FPSを設定
        Application.targetFrameRate = game_fps;
				PauseCount = PlayerPrefs.GetInt("pausecount");
				PauseStage = PlayerPrefs.GetString("pausestage");
				
    }
		
		
    void Update ()
    {
				//	FPS値を表示
				guiText.enabled = FpsDrawFlag;
        now_time += Time.deltaTime;
        // Each frame adds its own rate scaled by timeScale. At 30 frames a second with interval 1,
        // thirty frames sum to 900 and avg is 30, while a timeScale of 0.5 would show 15.
        frameRate += Time.timeScale / Time.deltaTime;
        frame++;

        // 経過時間が更新間隔を経過した場合に表示を更新
        if (now_time >= interval)
        {
            // テキストを更新
            float avg = frameRate / frame;
            guiText.text = "FPS: "+avg.ToString();

            // 計測用パラメータを初期化
            now_time = 0f;
            frameRate = 0f;
            frame = 0;
        }
    }

}
