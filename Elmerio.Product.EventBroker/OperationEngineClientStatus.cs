/*
 * Pairs a server-side status object with a separately supplied engine state, reading the change ID
 * through the wrapped object and keeping the state as given.
 */
using System;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// この処理コアのクライアント側のステータス情報です。
    /// </summary>
    public class OperationEngineClientStatus : IOperationEngineStatus
    {
        private readonly IEngineStatus _EngineStatus;

        private readonly EngineState _EngineState;

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="engineStatus">製品実行イベント処理コアのオブジェクト</param>
        /// <param name="engineState">処理コア状態</param>
        public OperationEngineClientStatus(IEngineStatus engineStatus, EngineState engineState)
        {
            // Rejecting null here stops ChangeId from failing later; engineState gets no check.
            if (engineStatus == null)
            {
                throw new ArgumentNullException("engineStatus");
            }

            _EngineStatus = engineStatus;
            _EngineState = engineState;
        }

        /// <summary>
        /// サーバー側のステータス情報のID
        /// </summary>
        public Guid ChangeId
        {
            // Read from the wrapped object on every access, so it follows that object's current
            // value.
            get { return _EngineStatus.ChangeId; }
        }

        /// <summary>
        /// 処理コアの状態
        /// </summary>
        public EngineState State
        {
            // Fixed at construction and independent of the wrapped status.
            get { return _EngineState; }
        }
    }
}
