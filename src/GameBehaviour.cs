/*
 * Abstract MonoBehaviour base that gives scripts an id and a name editable in the Unity inspector,
 * plus overridable lifecycle hooks. Start only forwards to Setup, so subclasses put their startup
 * work in Setup. SelfDestroyScript first raises OnSelfDestroyedScriptEvent with the script itself,
 * then hands removal to UtilFunc.Destroy, so listeners get the script before it is destroyed.
 */
using UnityEngine;
using System;

/// <summary>
/// Unity3dのMonoBehaviour　クラスをoverrideして作られているscript用のクラス
/// gameobjectに付属するscript同士の連携や操作などができる
/// 普通のクラスに比べ制限が多いので極力GameData.csにunityと無関連の物にすべきスクリプトは依存させない
/// 基本的に連携を使う場合はBehaviourを継承し、start,updateなどは自前で用意した物をoverrideして使うといい
/// </summary>
public abstract class GameBehaviour : MonoBehaviour {
	public delegate void OnSelfDestroyedScript( GameBehaviour destroyedScript );
	public event OnSelfDestroyedScript OnSelfDestroyedScriptEvent;


	/* エディッタ上で編集可能数値/文字列 */
	[SerializeField] bool	isAwakeInEditor		= false;			// 編集画面でAwake呼ぶ用変数

	[SerializeField] int	_objectId			= -1;			// 格納用変数
	public int objectId { get { return _objectId; } set { _objectId = value; } }	// 外部アクセス用プロパティー

	[SerializeField] string	_objectName			= string.Empty;	// 格納用変数
	public string objectName { get { return _objectName; } set { _objectName = value; } }	// 外部アクセス用プロパティー


	/* 全体に提供が必要なメタ情報以外はスクリプト単体に持たせる */
	public System.Type systemType { get { return GetType(); } }
	
	
	/* オーバーライド用関数 */
	public virtual bool IsEqual( GameBehaviour rhs ) { return this == rhs; }
	/// <summary>
	/// Matches on objectId alone, so every script left at the default -1 matches a lookup for -1.
	/// </summary>
	public virtual bool IsEqual( int id )			 { return objectId == id; }

	public virtual void Awake() {	/* Start startUp前別々のGameBehaviour関係が扱っている場合呼ばれることがある */ }


	// Start
	public virtual void Start() { Setup(); }

	/// <summary>
	/// Startの補助。Setup処理がclass、devicetypeにより前後されるのでTwoPassでの処理実行系で使う。
	/// </summary>
	public virtual void Setup() {}
	
	protected virtual void OnEnable() {}	/* Scriptが実行可能な状態に成ると実行。add/activeに依存する */
	protected virtual void OnDisable() {}	/* Scriptが実行不可の状態に成ると実行。add/active時に呼ばれる */
	
	protected virtual void OnDestroy() {	/* 死亡時実行（SelfDestroyScript時に強制実行される） */ }
	
	public virtual void SelfDestroyScript() {	/* Monoのdontdestroy防止の為UtilFuncのDestroyに転送するのみ */
		// With no subscribers the event field is null, so this check skips the call instead of
		// throwing.
		if( null != OnSelfDestroyedScriptEvent ) {		// Event起動条件はdestroy前
			OnSelfDestroyedScriptEvent( this ); // delegate
		}

		UtilFunc.Destroy( this );
	}
}
