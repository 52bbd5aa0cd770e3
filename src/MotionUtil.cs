using UnityEngine;
using System;

/// <summary>
/// These helpers look up MotionEvent on the given object each time they are called and do not cache
/// it.
/// </summary>
public class MotionUtil 
{
	
	//	定義
	public const float				cfCatchHigh = 2.0f;			//	腰くらいの高さを取った場合、ランナー捕球ができなくなる。スイングの当たり判定の出現位置が正確でないことが原因と思われ
	/// <summary>
	/// The catch height bands are: high is 2.0 and up, middle is 1.0 up to 2.0, and low is below
	/// 1.0. Every y falls into exactly one band.
	/// </summary>
	public const float				cfCatchMiddle = 1.0f;
	public const float				cfCatchLow = 0.0f;
	public const float				cfMaxCatchHigh = 2.5f;
	public const float				cfMaxCatchWidth = 2.0f;

	//	static method	-------------------------------------------------------

	/// <summary>
	/// モーション名
	/// </summary>
	/// <param name="playerMotion">Player motion.</param>
	public static string GetMotionName( PLAYER_MOTION2 playerMotion )
	{
		return playerMotion.ToString();
	}

	/// <summary>
	/// 引数から得られるピッチャーの手の名前を送る
	/// </summary>
	/// <param name="bLeft">Left.</param>
	public static string	GetPitcherHDummy( bool bLeft )
	{
		if( bLeft )
		{
			return "L_Hand_throw";
		}
		else
		{
			return "R_Hand_throw";
		}
	}
	
	/// <summary>
	/// 引数から得られるグラブの名前を送る
	/// </summary>
	/// <param name="bLeft">Left.</param>
	public static string	GetGloveDummy( bool bLeft )
	{
		if( bLeft )
		{
			return "L_Hand_catch";
		}
		else
		{
			return "R_Hand_catch";
		}
	}
	
	/// <summary>
	/// Plaies the animation.
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="animName">Anim name.</param>
	public static void		PlayAnimation( GameObject go, string animName )
	{
		// The current clip is stopped first so that the named clip starts from rest. When Play
		// fails, the result is only a logged warning, not an exception.
		go.animation.Stop();

		if( !go.animation.Play( animName ) )
		{
			Debug.LogWarning( "PlayAnimation Error: " + go.name + ", " + animName );
		}
		
	}
	
	//	モーションイベントを通してモーションを再生する
	public static void	PlayAnimation( GameObject go,PLAYER_MOTION_TYPE type, PLAYER_MOTION2 motion )
	{
		// A null object is logged and ignored. A missing MotionEvent is not checked for.
		if( go == null )
		{
			Debug.LogError(" PlayAnimation  GameObject == null" );
			return;
		}
		MotionEvent		motionEvent = go.GetComponent<MotionEvent>();
		motionEvent.PlayAnimation( type, motion );
	}

	//	モーションイベントを通してモーションを再生する
	public static void	PlayAnimation( GameObject go, PLAYER_MOTION2 motion )
	{
		if( go == null )
		{
			Debug.LogError(" PlayAnimation  GameObject == null" );
			return;
		}
		MotionEvent		motionEvent = go.GetComponent<MotionEvent>();
		motionEvent.PlayAnimation( motion );
	}

	/// <summary>
	/// Plays the object animation.
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="motion">Motion.</param>
	public static void	PlayObjectAnimation( GameObject go, PLAYER_MOTION2 motion )
	{
		// The enum name is used directly as the clip name, so renaming a member breaks the lookup
		// of its clip.
		go.animation.Play( motion.ToString() );
	}

	/// <summary>
	/// Queues the object animation.
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="motion">Motion.</param>
	public static void	QueueObjectAnimation( GameObject go, PLAYER_MOTION2 motion )
	{
		go.animation.PlayQueued( motion.ToString() );
	}

	/// <summary>
	/// モーションイベントを通してモーションを積む
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="type">Type.</param>
	/// <param name="motion">Motion.</param>
	public static void QueueAnimation( GameObject go,PLAYER_MOTION_TYPE type, PLAYER_MOTION2 motion )
	{
		MotionEvent		motionEvent = go.GetComponent<MotionEvent>();
		motionEvent.QueueAnimation( type, motion );		
	}
	
	/// <summary>
	/// 前回再生したモーションタイプを取る
	/// </summary>
	/// <returns>The last motion type.</returns>
	/// <param name="go">Go.</param>
	public static PLAYER_MOTION_TYPE GetLastMotionType( GameObject go)
	{
		MotionEvent		motionEvent = go.GetComponent<MotionEvent>();
		return motionEvent.GetLastMotionType();
	}
	
	/// <summary>
	/// 前回再生したモーションタイプを取る
	/// </summary>
	/// <returns>The last motion type.</returns>
	/// <param name="player">Player.</param>
	public static PLAYER_MOTION_TYPE GetLastMotionType( AIPlayer player )
	{
		MotionEvent		motionEvent = player.GetGameObject().GetComponent<MotionEvent>();
		return motionEvent.GetLastMotionType();
	}
	
	/// <summary>
	/// ボールのy座標が高いキャッチ
	/// </summary>
	/// <returns><c>true</c>, if catch high was yed, <c>false</c> otherwise.</returns>
	/// <param name="y">The y coordinate.</param>
	public static bool	isCatchHigh( float y )
	{
		if( y >= cfCatchHigh )
		{
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// ボールのy座標が途中のキャッチ
	/// </summary>
	/// <returns><c>true</c>, if catch middle was ised, <c>false</c> otherwise.</returns>
	/// <param name="y">The y coordinate.</param>
	public static bool	isCatchMiddle( float y )
	{
		if( y < cfCatchHigh && y >= cfCatchMiddle )
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// ボールのy座標が低いキャッチ
	/// </summary>
	/// <returns><c>true</c>, if catch low was ised, <c>false</c> otherwise.</returns>
	/// <param name="y">The y coordinate.</param>
	public static bool	isCatchLow( float y )
	{
		if( y < cfCatchMiddle )
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// 参照するテクスチャメッシュ名を取る
	/// </summary>
	/// <returns>The mesh name.</returns>
	/// <param name="tMesh">T mesh.</param>
	public static string GetMeshName( TEXTURE_MESH tMesh )
	{
		// Every mapping method below logs a warning and returns null for unmapped values, so
		// callers have to handle null.
		switch( tMesh )
		{
			//	ユニフォームのファイル名
		case TEXTURE_MESH.eTM_UNDERSHIRT:		return "Undershirt";
			//	顔のファイル名
		case TEXTURE_MESH.eTM_START:				return "Face";
		case TEXTURE_MESH.eTM_Hand_L:				return "Hand_L";
		case TEXTURE_MESH.eTM_Hand_R:				return "Hand_R";
		case TEXTURE_MESH.eTM_UNIFORM_PANTS:			return "Uniform_Pants_A";
		case TEXTURE_MESH.eTM_SPIKE:				return "Spike";
		case TEXTURE_MESH.eTM_UNIFORM_BODY:			return "Uniform_Body";
		}
		
		Debug.LogWarning(" GetMesh Name : " + tMesh );
		return null;
	}

	/// <summary>
	/// 装備のアタッチ名
	/// </summary>
	/// <returns>The attach name.</returns>
	/// <param name="aPoint">A point.</param>
	public static string GetAttachName( ATTACH_POINT aPoint )
	{
		switch( aPoint )
		{
		// The cap and the helmet both attach to the head bone. The two bat sides use different
		// prop bones.
		case ATTACH_POINT.eAP_CAP:		return "Bip001 Head";
		case ATTACH_POINT.eAP_HELMET:	return "Bip001 Head";
		case ATTACH_POINT.eAP_BAT_L:		return "Bip001 Prop2";
		case ATTACH_POINT.eAP_BAT_R:		return "Bip001 Prop1";
		}
		
		Debug.LogWarning("GetAttachName : " + aPoint );
		return null;
	}

	/// <summary>
	/// オブジェクト名
	/// </summary>
	/// <returns>The objecth name.</returns>
	/// <param name="oName">O name.</param>
	public static string GetObjecthName( OBJECT_NAME oName )
	{
		switch( oName )
		{
		case OBJECT_NAME.eON_GLOVE_L:		return "Glove_L";
		case OBJECT_NAME.eON_GLOVE_R:		return "Glove_R";
		case OBJECT_NAME.eON_HAND_L:		return "Hand_L";
		case OBJECT_NAME.eON_HAND_R:		return "Hand_R";
		}
		
		Debug.LogWarning("GetObjecthName : " + oName );
		return null;
	}
	
	/// <summary>
	/// 装備名
	/// </summary>
	/// <returns>The item name.</returns>
	/// <param name="iName">I name.</param>
	public static string GetItemName( ITEM_NAME iName )
	{
		switch( iName )
		{
		case ITEM_NAME.eIN_BAT:		return "Bat";
		case ITEM_NAME.eIN_CAP:		return "Cap";
		case ITEM_NAME.eIN_HELMET:	return "Helmet";
		}
		
		Debug.LogWarning("GetItemName : " + iName );
		return null;
	}
	
	/// <summary>
	/// プレイヤーの足の名前
	/// </summary>
	/// <returns>The biped re position name.</returns>
	public static string	GetBipedRePosName()
	{
		return "Bip001 Footsteps";
	}
	
	
	/// <summary>
	/// 足の位置をリポジション
	/// </summary>
	/// <param name="aiPlayer">Ai player.</param>
	public static void	RepositionFootStep( AIPlayer aiPlayer )
	{
		// The motion listed here can have its root dummy realigned to the feet on its own. Every
		// other motion moves the whole player to the foot position.
		PLAYER_MOTION_TYPE	type = GetLastMotionType( aiPlayer );
		
		//	handleだけでdummyを再度足に合わせることができるモーション
		switch( type )
		{
		case PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP:					//	走り止める
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1_RETURN:				//	ランニングスロー
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3_RETURN:				//	ランニングスロー
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE:					//	フェンスダイビングキャッチ右
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_AC:					//	フェンスダイビングキャッチ右
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_DE:					//	フェンスダイビングキャッチ右
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:					//	フェンスダイビングキャッチ左
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE:					//	フェンスダイビングキャッチ左
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_AC:					//	フェンスダイビングキャッチ右
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_DE:					//	フェンスダイビングキャッチ右
		case PLAYER_MOTION_TYPE.ePMT_R_FINISH:							//	走者成功
		case PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT:								//	走者アウト
		case PLAYER_MOTION_TYPE.ePMT_R_LEAD:									//	ランナーリード
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_1:
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_2:
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN:							//	走りながらボールをキャッチ
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_AC:						//	ベース入りごめんキャッチ
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_AC:						//	ベース入りごめんキャッチ
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_AC:						//	ベース入りごめんキャッチ
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE:						//	ベース入りごめんキャッチ
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN_1:						//	走りながらボールをキャッチ
			// Not every motion that CheckMotionAndReposition sends here appears in this list.
			// Motions such as the sliding ones and the batter swings take the default branch
			// instead.
			aiPlayer.RepositionObjectRootDummy();
			break;
			
		default:
			aiPlayer.SetPosition( aiPlayer.GetFootPos() );
			break;
		}
	}
	
	/// <summary>
	/// モーションのタイプによって足を配置する
	/// </summary>
	/// <param name="aiPlayer">Ai player.</param>
	public static void		CheckMotionAndReposition( AIPlayer aiPlayer )
	{
		MotionEvent		motionEvent = aiPlayer.GetMotionEvent();
		// This reads the motion type from the previous frame, because the current motion has not
		// been recorded yet.
		PLAYER_MOTION_TYPE	type = motionEvent.GetLastMotionType();//	1フレーム前に

		//	足下を考える必要があるモーション
		switch( type )
		{
		case PLAYER_MOTION_TYPE.ePMT_R_FINISH:							//	ベースダッシュ失敗
		case PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT:						//	ベースダッシュ失敗
		case PLAYER_MOTION_TYPE.ePMT_R_LEAD:							//	ベースダッシュ失敗
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_1:						//	ベースダッシュ失敗
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_2:						//	ベースダッシュ失敗
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN:					//	ベースダッシュ失敗
		case PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST:						//	ベースダッシュ
		case PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_L:						//	ベースダッシュ左ターン
		case PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_R:						//	ベースダッシュ右ターン
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_HOME:					//	ホームスライディング１セーフ
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_HOME:					//	ホームスライディング１アウト
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN_1:				//	ベースダッシュ失敗
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_FAIL:					//	スライディング失敗
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_FAIL:					//	スライディング失敗
		case PLAYER_MOTION_TYPE.ePMT_R_RUN_STOP_READY:					//	ベースダッシュ止まり開始
		case PLAYER_MOTION_TYPE.ePMT_R_RUN_STOP_END:					//	ベースダッシュ止まり終了
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_HOME_SAFE:				//	ベースダッシュ止まり終了
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_HOME_OUT:				//	ベースダッシュ止まり終了
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_HOME_SAFE:				//	ベースダッシュ止まり終了
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_HOME_OUT:				//	ベースダッシュ止まり終了
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3_RETURN:				//	ランニングスロー
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE:					//	フェンスダイビングキャッチ右
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_AC:					//	フェンスダイビングキャッチ右
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_DE:					//	フェンスダイビングキャッチ右
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:					//	フェンスダイビングキャッチ左
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE:					//	フェンスダイビングキャッチ左
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_AC:					//	フェンスダイビングキャッチ右
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_DE:					//	フェンスダイビングキャッチ右
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_DE:				//	ライナーキャッチ
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_DE:				//	ライナーキャッチ
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_DE:				//	ライナーキャッチ
		case PLAYER_MOTION_TYPE.ePMT_D_INNINGCHANGE_WALK:				//	イニングチェンジ歩行
		case PLAYER_MOTION_TYPE.ePMT_D_INNINGCHANGE_RUN:				//	イニングチェンジ走行
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_AC:				//	ベース入りごめんキャッチ
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_AC:				//	ベース入りごめんキャッチ
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_AC:				//	ベース入りごめんキャッチ
		case PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP:					//	走り止める
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE:					//	走り止める
		case PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_1:					//	通常の構えピッチャー	stand_01
		case PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_2:					//	通常の構えピッチャー	stand_02
		case PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_3:					//	通常の構えピッチャー	stand_03
		case PLAYER_MOTION_TYPE.ePMT_B_SWING:							//	振り抜き
		case PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING:					//	振り抜き
		case PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING:						//	振り抜き
		case PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING:						//	振り抜き
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE:					//	振り抜き
			// Motions that are not listed leave the player where the animation put them.
			RepositionFootStep( aiPlayer );
			break;
			
		default:
			break;
		}
	}
	
	/// <summary>
	/// Checks the off screen motion.
	/// </summary>
	/// <returns><c>true</c>, if off screen motion was checked, <c>false</c> otherwise.</returns>
	/// <param name="pMotionType">P motion type.</param>
	public static bool	CheckOffScreenMotion( PLAYER_MOTION_TYPE pMotionType )
	{
		// These motions return true. Their meaning is decided by the caller.
		switch( pMotionType )
		{
		case PLAYER_MOTION_TYPE.ePMT_B_CANCEL:					//	バットで抑える
		case PLAYER_MOTION_TYPE.ePMT_B_SWING:					//	振り抜き
		case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1:			//	空振り
		case PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT:					//	空振り
		case PLAYER_MOTION_TYPE.ePMT_B_FOUR_BALL:				//	フォアボール
		case PLAYER_MOTION_TYPE.ePMT_B_BUNT_HIT:				//	バントは当たった
		case PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING:			//	バント空振り
		case PLAYER_MOTION_TYPE.ePMT_B_BUNT_START:				//	バント
		case PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING:				//	空振り
		case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2:				//	クイックバント空振り
		case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3:				//	後ろ振り始む
		case PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2:					//	バットで抑える
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH:					//	バットを伸ばす
		case PLAYER_MOTION_TYPE.ePMT_B_DEAD_BALL_1:				//	デッドボール
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_2:				//	バットを伸ばす
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_3:				//	バットを伸ばす
		case PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT_2:				//	空振り
		case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN:				//	ホームランダッシュ
		case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN:			//	ホームイン(ホームランダッシュ)
		case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN_1:				//	ホームランダッシュ
		case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_1:		//	ホームイン(ホームランダッシュ)
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_AC:				//	スライディング失敗右	base02
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_HOME_SAFE:			//	ホームスライディング３セーフ
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_HOME_OUT:			//	ホームスライディング３アウト
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_AC:				//	スライディング失敗左	base03
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_HOME_SAFE:		//	ホームスライディング３セーフ
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_HOME_OUT:			//	ホームスライディング３アウト
		case PLAYER_MOTION_TYPE.ePMT_P_THROW_END:				//	ピッチャーの盗塁阻止などの後の　public		end				
		case PLAYER_MOTION_TYPE.ePMT_P_STRETCH:					//	ピッチャーの盗塁阻止などの後の　stretch		end				
		case PLAYER_MOTION_TYPE.ePMT_P_CHANGE:					//	ピッチャーの盗塁阻止などの後の　change		end				
		case PLAYER_MOTION_TYPE.ePMT_P_STRIKE_OUT:				//	ピッチャーの盗塁阻止などの後の　strike out	end				
		case PLAYER_MOTION_TYPE.ePMT_P_STRIKE_OUT_CHANGE:		//	ピッチャーの盗塁阻止などの後の　strikeout chamge	end		
		case PLAYER_MOTION_TYPE.ePMT_P_STRIKE_OUT_CHANGE_2:		//	ピッチャーの盗塁阻止などの後の　strikeout chamge2	end		
		case PLAYER_MOTION_TYPE.ePMT_P_RETURN_3:					//	ピッチャーの盗塁阻止などの後の　return3		end
		case PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_1:
		case PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_2:
		case PLAYER_MOTION_TYPE.ePMT_C_DEFENSE_READY_1:									//	盗塁術阻止待機
		case PLAYER_MOTION_TYPE.ePMT_C_P_CHANGE:					//	ピッチャー交代
		case PLAYER_MOTION_TYPE.ePMT_R_FINISH:							//	走者が野手を躱す
		case PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT:						//	走者がアウト
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1:						//	ランニングスロー
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1_RETURN:				//	ランニングスロー
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3_RETURN:				//	ランニングスロー
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_AC:						//	ベースダッシュ失敗右	base01
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_AC:						//	ベースダッシュ失敗左	base02
		case PLAYER_MOTION_TYPE.ePMT_P_RETURN:							//	投げ終わった後戻ってくる
		case PLAYER_MOTION_TYPE.ePMT_P_RETURN_2:							//	投げ終わった後戻ってくる
		case PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP:						//	走り終わる
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING_AC:							//	ホームスライディング失敗左
		return true;	
			
		default:
			return false;
		}
	}
	
	/// <summary>
	/// Checks the force LOD motion.
	/// </summary>
	/// <returns><c>true</c>, if force LOD motion was checked, <c>false</c> otherwise.</returns>
	/// <param name="pMotionType">P motion type.</param>
	public static bool CheckForceLODMotion( PLAYER_MOTION_TYPE pMotionType )
	{
		// Only the four home-run trot motions force LOD.
		switch( pMotionType )
		{
		case		PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN				:	//	ホームランダッシュ
		case		PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN			:	//	ホームイン(ホームランダッシュ)
		case		PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN_1				:	//	ホームランダッシュ
		case		PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_1			:	//	ホームイン(ホームランダッシュ)
			return true;	
			
		default:
			return false;
		}
	}
	
}
