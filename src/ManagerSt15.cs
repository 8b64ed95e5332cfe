/*
 * Runs a book-ordering puzzle and a key-opened door. The eight book sprites form two groups:
 * clicks on books 1 to 4 go to BookChangeAction1 and clicks on 5 to 8 go to BookChangeAction2.
 * Each group keeps its own pending selection at index 0 or 1 of BookChangeFlg, SetNum and
 * Setstring. Two clicks within a group swap the books' sprite names. After every click, all eight
 * names are compared with BookCheckString, and a full match ends the puzzle. The key flags work
 * the same way as in UseItem and DoorOpen.
 */
using UnityEngine;

public class ManagerSt15 : MonoBehaviour {

	public BtnManager BM;					//BtnManagerの宣言
	public UiManager UM;					//UiManagerの宣言
	public ItemManager IM;					//ItemManagerの宣言
	public CharacterManager CM;				//CharacterManagerの宣言

	public GameObject Door,Item1Obj;							//扉を宣言

	/// <summary>
	/// KeyUpFlg is set by the first key use and KeyUseFlg by the second. DoorOpen accepts either
	/// one.
	/// </summary>
	private bool KeyUseFlg,KeyUpFlg;

	public GameObject[] BookSSObj;				//本の画面を表示するオブジェクト

	/// <summary>
	/// Sprite names are read back through GetCurrentSpriteDef, so the puzzle's state is the sprites
	/// themselves. Index n is clicked as "Book" + (n+1).
	/// </summary>
	public tk2dSprite[] BookUpSprite = new tk2dSprite[8];								//載っている本を宣言
	
	/// <summary>
	/// The correct sprite name for each of the eight slots. A book never moves between slots 0-3
	/// and 4-7, so each group's targets must be a reordering of that group's starting books.
	/// </summary>
	public string[] BookCheckString = new string[8];									//載っている本の正解を宣言
	
	/// <summary>
	/// Index 0 serves books 1 to 4 and index 1 serves books 5 to 8. True means a first book is
	/// chosen and waiting for a partner.
	/// </summary>
	private bool[] BookChangeFlg = new bool[2];											//本を入れ替えることができるかを宣言
	
	private int[]  SetNum = new int[2];													//入れ替える本の今の状態を宣言
	private string[] Setstring  = new string[2];										//入れ替える本のスプライト名を宣言
	private string[]  Changestring = new string[2];										//入れ替える本のスプライト名を宣言
    // Use this for initialization
    void Start () {
	
	}
	
    /// <summary>
    /// The key cycles through three states on repeated calls: (use false, up false) to (false,
    /// true) to (true, true) and back to (false, false).
    /// </summary>
    void UseItem(string SpriteName){						//アイテムを使用した時
        if(SpriteName == "st1_key_up"){						//もし鍵だったら
            if(!KeyUseFlg && !KeyUpFlg){					//どっちのフラグも立ってない場合
                KeyUpFlg = true;							//アイテム拡大
            }else if(!KeyUseFlg && KeyUpFlg){				//アイテム拡大して、今持ってる状態
                KeyUseFlg = true;							//アイテムを使える状態にする
            }else if(KeyUseFlg && KeyUpFlg){				//使った状態で拡大してきた場合
                KeyUseFlg = false;							//使った状態を無しにする
                KeyUpFlg = false;							//拡大を無しにする
            }
        }
    }

	/// <summary>
	/// Reads the clicked book's current sprite name before the swap code runs. This name is what
	/// the partner slot will receive.
	/// </summary>
	void GimmicAction(string GimmicName){									//ギミック動作
		if(GimmicName == "Book1"){												//本を選択した場合
			string BookName = BookUpSprite[0].GetCurrentSpriteDef().name;			//本の画像名を取得
			BookChangeAction1(BookName , 0);										//ここから下は値を渡しているだけ
		}
		if(GimmicName == "Book2"){
			string BookName = BookUpSprite[1].GetCurrentSpriteDef().name;
			BookChangeAction1(BookName , 1);
		}
		if(GimmicName == "Book3"){
			string BookName = BookUpSprite[2].GetCurrentSpriteDef().name;
			BookChangeAction1(BookName , 2);
		}
		if(GimmicName == "Book4"){
			string BookName = BookUpSprite[3].GetCurrentSpriteDef().name;
			BookChangeAction1(BookName , 3);
		}
		if(GimmicName == "Book5"){
			string BookName = BookUpSprite[4].GetCurrentSpriteDef().name;
			BookChangeAction2(BookName , 4);
		}
		if(GimmicName == "Book6"){
			string BookName = BookUpSprite[5].GetCurrentSpriteDef().name;
			BookChangeAction2(BookName , 5);
		}
		if(GimmicName == "Book7"){
			string BookName = BookUpSprite[6].GetCurrentSpriteDef().name;
			BookChangeAction2(BookName , 6);
		}
		if(GimmicName == "Book8"){
			string BookName = BookUpSprite[7].GetCurrentSpriteDef().name;
			BookChangeAction2(BookName , 7);
		}
		if(GimmicName == "Door"){						//ドアをクリックした時
			DoorOpen();
		}
	}
	
	/// <summary>
	/// The first click stores the name and slot and hands that sprite to MyException.Disable. The
	/// second click writes the stored name to the new slot, re-enables the first sprite and gives
	/// it the new slot's old name. For example, Book2 showing A and then Book4 showing B ends with
	/// Book4 showing A and Book2 showing B.
	/// </summary>
	void BookChangeAction1(string BookName,int Num){						//本の入れ替え処理
		if(!BookChangeFlg[0]){													//置き換えできるフラグが立ってなかった場合
			Setstring[0] = BookName;												//受け取ったスプライト名を格納
			MyException.Disable(BookUpSprite[Num]);									//クリックした方のスプライトを無効化する
			SetNum[0] = Num;														//クリックした場所を格納する
			BookChangeFlg[0] = true;												//フラグの書き換え
		}else if(BookChangeFlg[0]){												//置き換えできるフラグが立っていた場合
			BookUpSprite[Num].SetSprite(Setstring[0]);								//先にくりっくしていた方のスプライトに等しくする
			MyException.Enable(BookUpSprite[SetNum[0]]);							//先にクリックしていた方のスプライトを有効化する
			BookUpSprite[SetNum[0]].SetSprite(BookName);							//クリックした場所のスプライトを等しくする
			BookChangeFlg[0] = false;												//フラッグを元に戻す
		}
		// This runs after every click, including a first selection. Once it matches, the books,
		// both BookSS colliders and further clicks are shut off and Item1Obj is shown.
		if(BookUpSprite[0].GetCurrentSpriteDef().name == BookCheckString[0] && 					//今のスプライトと正解のスプライトを比較する
		   BookUpSprite[1].GetCurrentSpriteDef().name == BookCheckString[1] &&
		   BookUpSprite[2].GetCurrentSpriteDef().name == BookCheckString[2] && 
		   BookUpSprite[3].GetCurrentSpriteDef().name == BookCheckString[3] && 
		   BookUpSprite[4].GetCurrentSpriteDef().name == BookCheckString[4] && 
		   BookUpSprite[5].GetCurrentSpriteDef().name == BookCheckString[5] && 
		   BookUpSprite[6].GetCurrentSpriteDef().name == BookCheckString[6] && 
		   BookUpSprite[7].GetCurrentSpriteDef().name == BookCheckString[7]){
			Singleton<SoundManager>.Instance.PlaySE("正解");
			for(int i = 0;i < BookUpSprite.Length;i++){
				BookUpSprite[i].collider.enabled = false;							//正解していた場合本を選択できないようにする
			}
			CM.CharaSerifuChage("serifu_st15_book_up_open");
			Item1Obj.SetActive(true);
			BookSSObj[0].collider.enabled = false;							//BookSSのコライダーを無効化する。⇨その本棚の下のオブジェクトもクリックできるようになる
			BookSSObj[1].collider.enabled = false;							//BookSSのコライダーを無効化する。⇨その本棚の下のオブジェクトもクリックできるようになる
		}
	}
	
	/// <summary>
	/// The same swap logic as BookChangeAction1, using index 1 of the selection arrays for books 5
	/// to 8.
	/// </summary>
	void BookChangeAction2(string BookName,int Num){						//本の入れ替え処理（上に同じ
		if(!BookChangeFlg[1]){
			Setstring[1] = BookName;												//受け取ったスプライト名を格納
			MyException.Disable(BookUpSprite[Num]);									//クリックした方のスプライトを無効化する
			SetNum[1] = Num;														//クリックした場所を格納する
			BookChangeFlg[1] = true;												//フラグの書き換え
		}else if(BookChangeFlg[1]){
			BookUpSprite[Num].SetSprite(Setstring[1]);								//先にくりっくしていた方のスプライトに等しくする
			MyException.Enable(BookUpSprite[SetNum[1]]);							//先にクリックしていた方のスプライトを有効化する
			BookUpSprite[SetNum[1]].SetSprite(BookName);							//クリックした場所のスプライトを等しくする
			BookChangeFlg[1] = false;												//フラッグを元に戻す
		}
		if(BookUpSprite[0].GetCurrentSpriteDef().name == BookCheckString[0] && 					//今のスプライトと正解のスプライトを比較する
		   BookUpSprite[1].GetCurrentSpriteDef().name == BookCheckString[1] &&
		   BookUpSprite[2].GetCurrentSpriteDef().name == BookCheckString[2] && 
		   BookUpSprite[3].GetCurrentSpriteDef().name == BookCheckString[3] && 
		   BookUpSprite[4].GetCurrentSpriteDef().name == BookCheckString[4] && 
		   BookUpSprite[5].GetCurrentSpriteDef().name == BookCheckString[5] && 
		   BookUpSprite[6].GetCurrentSpriteDef().name == BookCheckString[6] && 
		   BookUpSprite[7].GetCurrentSpriteDef().name == BookCheckString[7]){
			Singleton<SoundManager>.Instance.PlaySE("正解");
			for(int i = 0;i < BookUpSprite.Length;i++){
				BookUpSprite[i].collider.enabled = false;							//正解している場合本を選択できないようにする
			}
			CM.CharaSerifuChage("serifu_st15_book_up_open");
			Item1Obj.SetActive(true);
			BookSSObj[0].collider.enabled = false;							//BookSSのコライダーを無効化する。⇨その本棚の下のオブジェクトもクリックできるようになる
			BookSSObj[1].collider.enabled = false;							//BookSSのコライダーを無効化する。⇨その本棚の下のオブジェクトもクリックできるようになる
		}
	}
	
	/// <summary>
	/// Opens only when the key has been used at least once, then removes the key's item view and
	/// resets both flags.
	/// </summary>
	void DoorOpen(){						//ドアをクリックした時
		if(KeyUseFlg || KeyUpFlg){			//鍵を拡大してるか使ってるか確認
			this.Door.SendMessage("FlgOk");
			this.Door.SendMessage("DoorMove");					//ドア開閉
			IM.UseItemViewDisable("st1_key_up");				//アイテム拡大の消去
			KeyUseFlg = false;									//ここから下は値のリセット
			KeyUpFlg = false;	
		}
	}
}
