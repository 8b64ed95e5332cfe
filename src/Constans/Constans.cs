/*
 * Holds shared constants and one piece of static state. Stage names the five room indices 0–4 and
 * keeps the current one, which BtnManager sets and reads. SelectMode names the selection modes,
 * and APPLI holds fixed application strings.
 */
using UnityEngine;

namespace Constans
{
	/// <summary>
	/// ステージ
	/// </summary>
	public class Stage
	{
		public const int Bg1 = 0;
		public const int Bg2 = 1;
		public const int Bg3 = 2;
		public const int Bg4 = 3;
		public const int Bg5 = 4;
		/// <summary>
		/// Equals the highest index, Bg5, not the room count of 5.
		/// </summary>
		public const int MaxNum = 4;
		
		/// <summary>
		/// Static, so it outlives a scene; BtnManager resets it to Bg1 in Awake.
		/// </summary>
		private static int stage_state;			//ステージ状態を保持する
		
		public static void SetStageState(int arg_stage_state){
			stage_state = arg_stage_state;
		}
		
		public static int GetStageState(){
			return stage_state;
		}
	}

	/// <summary>
	/// 選択モード情報
	/// </summary>
	public class SelectMode
	{
		public const int Multiple = 1;
		public const int Single = 2;
		public const int Switch = 3;
	}

	/// <summary>
	/// アプリケーション情報
	/// </summary>
	public class APPLI
	{
		public const string BASEURL = "http://game-api.example/app/";	//ベースURL
		public const string ESCAPEURL = "http://game-api.example/ap_bana/escape_bana_a.php?";
		public const string VERSION = "103";
		public const string OS = "os=android";
		public const string AID = "aid=YOUR_APP_ID";
		public const string PACKAGE = "jp.dorlero.sellevan";
	}
}
