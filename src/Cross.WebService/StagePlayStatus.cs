using UnityEngine;
using System;

namespace Cross.WebService
{
	/// <summary>
	/// Stage play status.
	/// </summary>
	public abstract class StagePlayStatus : MonoBehaviour 
	{
		#region フィールド
		protected int stageId;
		protected int stageVer;
		/// <summary>
		/// Elapsed play time in seconds. It is reported truncated to whole seconds, e.g. 12.9 is
		/// sent as 12.
		/// </summary>
		protected float time;
		protected Action update;
		/// <summary>
		/// Set once an interruption has been reported; only Play clears it.
		/// </summary>
		protected bool interruption;
		/// <summary>
		/// True from Play until Finish or Interruption. It keeps either report from being sent more
		/// than once per Play.
		/// </summary>
		protected bool play;

		#endregion
		#region 初期化

		/// <summary>
		/// ステージスタート
		/// </summary>
		/// <param name="stageId">ステージのコード</param>
		/// <param name="stageVer">(option データのバージョン番号</param>
		public virtual void Play(int stageId, int stageVer)
		{
			this.stageId = stageId;
			this.stageVer = stageVer;
			// A new Play restarts the clock and allows a fresh interruption report.
			time = 0;
			interruption = false;
			// Removing before adding keeps Timer subscribed once even if Play is called
			// repeatedly. Removing a handler that is not subscribed does nothing.
			update -= Timer;
			update += Timer;
			play = true;
		}

		#endregion
		#region 共通処理

		/// <summary>
		/// Update this instance.
		/// </summary>
		private void Update()
		{
			// Called by Unity every frame. It is null after Finish, so the clock stops there.
			if (update != null) {
				update ();
			}
		}

		/// <summary>
		/// タイマー
		/// </summary>
		private void Timer()
		{
			// Time.deltaTime follows Time.timeScale, so time does not advance while the scale is
			// 0.
			time += Time.deltaTime;
		}

		/// <summary>
		/// ポーズ
		/// </summary>
		public void Pause()
		{
			// Only the clock stops; play stays true, so Finish and Interruption still report
			// afterwards.
			update -= Timer;
		}

		/// <summary>
		/// 再開
		/// </summary>
		public void Resume()
		{
			// Same remove-then-add as Play, so calling Resume twice does not make the clock run
			// double speed.
			update -= Timer;
			update += Timer;
		}
		#endregion
		#region 更新前の処理

		/// <summary>
		/// ステージの開始履歴の追加
		/// codeは、ステージテーブル参照
		/// </summary>
		/// <param name="resultType">Enum Success:Success,Failure:Failure,Interruption:Interruption</param>
		/// <param name="int01">(option1のint</param>
		/// <param name="int02">(option2のint</param>
		/// <param name="int03">(option3のint</param>
		/// <param name="int04">(option4のint</param>
		/// <param name="int05">(option5のint</param>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		protected virtual void AddStageHistoryPlay(
			Service.StageResultType resultType,
			int? int01,
			int? int02,
			int? int03,
			int? int04,
			int? int05, 
			Action<JsonOperation> success, 
			Action<JsonOperation> failure, 
			Action<JsonOperation> @finally)
		{		
			// Sends the stored stage and the truncated elapsed seconds.
			Service.AddStageHistoryPlay(
				stageId,
			    stageVer,
			    (int)time,
				resultType,
			    int01,
			    int02,
			    int03,
			    int04,
			    int05,
			    success,
			    failure,
			    @finally);
		}

		/// <summary>
		/// 共通履歴の追加
		/// codeは、共通履歴参照
		/// GenerateIdは、ユーザー情報から
		/// </summary>
		/// <param name="string02">String02.</param>
		/// <param name="string03">String03.</param>
		/// <param name="int03">Int03.</param>
		/// <param name="int04">Int04.</param>
		/// <param name="int05">Int05.</param>
		/// <param name="int06">Int06.</param>
		/// <param name="int07">Int07.</param>
		/// <param name="int08">Int08.</param>
		/// <param name="int09">Int09.</param>
		/// <param name="int10">Int10.</param>
		/// <param name="int11">Int11.</param>
		/// <param name="int12">Int12.</param>
		/// <param name="int13">Int13.</param>
		/// <param name="int14">Int14.</param>
		/// <param name="int15">Int15.</param>
		/// <param name="int16">Int16.</param>
		/// <param name="int17">Int17.</param>
		/// <param name="int18">Int18.</param>
		/// <param name="int19">Int19.</param>
		/// <param name="int20">Int20.</param>
		/// <param name="int21">Int21.</param>
		/// <param name="int22">Int22.</param>
		/// <param name="int23">Int23.</param>
		/// <param name="int24">Int24.</param>
		/// <param name="int25">Int25.</param>
		/// <param name="int26">Int26.</param>
		/// <param name="int27">Int27.</param>
		/// <param name="int28">Int28.</param>
		/// <param name="int29">Int29.</param>
		/// <param name="int30">Int30.</param>
		/// <param name="success">Success.</param>
		/// <param name="failure">Failure.</param>
		/// <param name="finally">Finally.</param>
		protected virtual void InsertCommonHistory(
			string string02, 
			string string03, 
			int? int03, 
			int? int04, 
			int? int05, 
			int? int06, 
			int? int07, 
			int? int08, 
			int? int09,
			int? int10,
			int? int11,
			int? int12,
			int? int13,
			int? int14,
			int? int15,
			int? int16,
			int? int17,
			int? int18,
			int? int19,
			int? int20,
			int? int21,
			int? int22,
			int? int23,
			int? int24,
			int? int25,
			int? int26,
			int? int27,
			int? int28,
			int? int29,
			int? int30,
			Action<JsonOperation> success, 
			Action<JsonOperation> failure, 
			Action<JsonOperation> @finally)
		{
			// Posts type 1 with Utility.GenerateId as string01, the stage id as int01 and the
			// stage version as int02. That is why this wrapper only takes int03 onwards.
			Service.InsertCommonHistory(
			1,
			Utility.GenerateId, 
			string02,
			string03,
			this.stageId,
			this.stageVer,
			int03,
			int04,
			int05,
			int06,
			int07,
			int08,
			int09,
			int10,
			int11,
			int12,
			int13,
			int14,
			int15,
			int16,
			int17,
			int18,
			int19,
			int20,
			int21,
			int22,
			int23,
			int24,
			int25,
			int26,
			int27,
			int28,
			int29,
			int30,
			success,
			failure,
			@finally);
		}

		/// <summary>
		/// Finish the specified int01, int02, int03, int04, int05, success, failure and finally.
		/// </summary>
		public virtual void Finish(
			Service.StageResultType resultType,
			string string02, 
			string string03, 
			int? int03, 
			int? int04, 
			int? int05, 
			int? int06, 
			int? int07, 
			int? int08, 
			int? int09,
			int? int10,
			int? int11,
			int? int12,
			int? int13,
			int? int14,
			int? int15,
			int? int16,
			int? int17,
			int? int18,
			int? int19,
			int? int20,
			int? int21,
			int? int22,
			int? int23,
			int? int24,
			int? int25,
			int? int26,
			int? int27,
			int? int28,
			int? int29,
			int? int30,
			Action<JsonOperation> success, 
			Action<JsonOperation> failure, 
			Action<JsonOperation> @finally)
		{
			// play is cleared before any sending, so a second Finish, or a later Interruption from
			// OnDisable or OnDestroy, sends nothing.
			if (!play)
				return;
			this.play = false;
			// Drops every update handler, not just Timer.
			this.update = null;
			// resultType reaches the server only if FinishExecute sends it. The same callbacks are
			// given to both FinishExecute and the common history call.
			this.FinishExecute(resultType, string02, string03, int03, int04, int05, int06, int07, int08, int09, int10, int11, int12, int13, int14, int15, int16, int17, int18, int19, int20, int21, int22, int23, int24, int25, int26, int27, int28, int29, int30, success, failure, @finally);
			this.InsertCommonHistory(string02, string03, int03, int04, int05, int06, int07, int08, int09, int10, int11, int12, int13, int14, int15, int16, int17, int18, int19, int20, int21, int22, int23, int24, int25, int26, int27, int28, int29, int30, success, failure, @finally);
		}
		/// <summary>
		/// Called once per Play, from Finish, after the clock has stopped and before the common
		/// history is sent.
		/// </summary>
		protected abstract void FinishExecute(
			Service.StageResultType resultType,
			string string02, 
			string string03, 
			int? int03, 
			int? int04, 
			int? int05, 
			int? int06, 
			int? int07, 
			int? int08, 
			int? int09,
			int? int10,
			int? int11,
			int? int12,
			int? int13,
			int? int14,
			int? int15,
			int? int16,
			int? int17,
			int? int18,
			int? int19,
			int? int20,
			int? int21,
			int? int22,
			int? int23,
			int? int24,
			int? int25,
			int? int26,
			int? int27,
			int? int28,
			int? int29,
			int? int30,
			Action<JsonOperation> success, 
			Action<JsonOperation> failure, 
			Action<JsonOperation> @finally);

		/// <summary>
		/// Interruption
		/// </summary>
		public virtual void Interruption()
		{
			// Once play is cleared, Interruption returns here, so only one interruption is
			// reported per Play.
			if (!play)
				return;
			this.play = false;		
			if (interruption)
				return;
			this.interruption = true;
			// Reports the elapsed seconds with all options set to 0 and no callbacks, so the
			// outcome is not observed.
			Service.AddStageHistoryPlay(
				stageId, 
				stageVer, 
				(int)time,
				Service.StageResultType.Interruption,
				0,
				0,
				0,
				0,
				0,
				null,
				null,
				null);
		}
		#endregion
		#region AndroidLifeCycle
		/// <summary>
		/// Interruption ignores calls once play is cleared, so OnDisable followed by OnDestroy
		/// reports at most once.
		/// </summary>
		private void OnDestroy()
		{
			Interruption ();
		}

		/// <summary>
		/// Disabling the component counts as an interruption while a stage is in play.
		/// </summary>
		private void OnDisable()
		{
			Interruption ();
		}

		/// <summary>
		/// Quitting while a stage is in play starts an interruption report.
		/// </summary>
		private void OnApplicationQuit()
		{
			Interruption ();
		}
		#endregion
	}
}
