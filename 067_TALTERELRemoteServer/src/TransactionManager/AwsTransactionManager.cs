/*
 * Queues transactions by session and command type and runs them one at a time on one background
 * thread. Add replaces earlier entries with the same session and type. The worker picks the first
 * NotYetStarted entry and executes it outside the lock. Callers then query its state, fetch the
 * finished command and remove entries. Finished entries stay queued until a remove method is
 * called.
 */
using TALTEREL.RemoteInterface.Data;
using System;
using System.Collections.Generic;
using System.Threading;

namespace TALTEREL.RemoteServer.TransactionManager
{
    public class AwsTransactionManager
    {
        // 実行中Transactionの完了通知周期のデフォルト値を100msecと規定する。
        // 実行中Transactionがなければ規定した値間隔でスレッドを回す。
        private const int DEFAULT_THREAD_INTERVAL = 100;

        /// <summary>
        /// Created by the static initializer, so the worker thread starts on first use of the
        /// class.
        /// </summary>
        private static AwsTransactionManager _instance = new AwsTransactionManager();
        public static AwsTransactionManager Instance { get { return _instance; } }
        private List<AwsTransaction> _transactionList = new List<AwsTransaction>();
        private Thread _transaction_thread;
        private AwsTransactionManager()
        {
            // スレッド起動
            _transaction_thread = new Thread(new ThreadStart(Execute));
            _transaction_thread.IsBackground = true;
            _transaction_thread.Start();
        }

        public ErrorId Add(AwsTransaction transaction)
        {
            // Refusing null here means every queued entry has a non-null Command, which the type
            // comparisons below rely on.
            if (transaction == null || transaction.Command == null)
            {
                return ErrorId.NG_BadParameter;
            }
            // Runs before the add, so a repeated request replaces the earlier one whatever its
            // state. The removal and the add take the lock separately.
            RemoveAllTransaction(transaction.SessionId, transaction.Command.GetType());
            lock (_transactionList)
            {
                _transactionList.Add(transaction);
            }
            return ErrorId.OK;
        }
        /// <summary>
        /// If no matching transaction is queued (the request was refused before queueing, or
        /// removed), the answer is NOT_ACCEPTED.
        /// </summary>
        public InvokeState GetTransactionState(Guid session_id,Type commandType)
        {
            AwsTransaction trans;

            lock (_transactionList)
            {
                trans = _transactionList.Find(delegate(AwsTransaction item)
                {
                    return item.SessionId.Equals(session_id) && item.Command.GetType().Equals(commandType);
                });
            }
            if (trans != null)
            {
                return trans.State;
            }
            else
            {
                return InvokeState.NOT_ACCEPTED;
            }
        }


        public Command.CommandBase GetFinishedCommand(Guid session_id, Type commandType)
        {
            AwsTransaction trans;

            lock (_transactionList)
            {
                trans = _transactionList.Find(delegate(AwsTransaction item)
                {
                    // Types are compared exactly, so a query for AsyncTestConnection does not
                    // match a queued AsyncAddProjector.
                    return item.SessionId.Equals(session_id) && item.Command.GetType().Equals(commandType) && item.IsFinished;
                });
            }
            if (trans == null)
            {
                return null;
            }
            return trans.Command;
        }

        public void RemoveFinishedTransaction(Guid session_id)
        {
            lock (_transactionList)
            {
                _transactionList.RemoveAll(delegate(AwsTransaction item)
                {
                    return item.SessionId.Equals(session_id) && (InvokeState.Finished == item.State || InvokeState.Terminate == item.State);
                });
            }
        }

        public void RemoveAllTransaction(Guid session_id)
        {
            lock (_transactionList)
            {
                _transactionList.RemoveAll(delegate(AwsTransaction item)
                {
                    return session_id == item.SessionId;
                });
            }
        }

        public void RemoveAllTransaction(Guid session_id, Type commandType)
        {
            lock (_transactionList)
            {
                _transactionList.RemoveAll(delegate(AwsTransaction item)
                {
                    return session_id == item.SessionId && item.Command.GetType().Equals(commandType);
                });
            }
        }



        private void Execute()
        {
            while (true)
            {
                if (!isExistExecuteTransaction())
                {
                    Thread.Sleep(DEFAULT_THREAD_INTERVAL);
                    continue;
                }
                // The command runs on this thread, so a command whose Execute blocks delays every
                // other queued transaction until it returns.
                executeTransaction();
            }
        }


        private void executeTransaction()
        {
            AwsTransaction transaction;
            lock (_transactionList)
            {
                // The first match in insertion order runs first. It executes after the lock is
                // released, so Add and the queries are not held up while a command starts.
                transaction = _transactionList.Find(delegate(AwsTransaction item)
                {
                    return item.State == InvokeState.NotYetStarted;
                });
            }
            if (transaction != null)
            {
                transaction.TransactionFinished += new TransactionFinishedEventHandler(TransactionFinished);
                // The command's State must leave NotYetStarted during Execute, or the next loop
                // would pick it again. AsyncCommand sets Running before starting.
                if (transaction.Execute() != ErrorId.OK)
                {
                    // Removing a handler that is no longer attached has no effect, so this is
                    // harmless if the finished handler already ran.
                    transaction.TransactionFinished -= new TransactionFinishedEventHandler(TransactionFinished);
                }
            }
        }


        /// <summary>
        /// Uses the same search as executeTransaction. An entry can still be removed between the
        /// two locks, and executeTransaction handles that by checking for null.
        /// </summary>
        private bool isExistExecuteTransaction()
        {
            AwsTransaction transaction;
            lock (_transactionList)
            {
                transaction = _transactionList.Find(delegate(AwsTransaction item)
                {
                    return item.State == InvokeState.NotYetStarted;
                });
            }
            if (transaction == null)
            {
                return false;
            }
            return true;
        }

        private void TransactionFinished(AwsTransaction transaction)
        {
            // Only detaches itself; the transaction stays in the list for GetFinishedCommand until
            // it is removed.
            transaction.TransactionFinished -= new TransactionFinishedEventHandler(TransactionFinished);
        }

    }
}
