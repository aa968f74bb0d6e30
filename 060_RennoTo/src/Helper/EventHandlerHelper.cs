using System;
using System.Linq;
using System.Reflection;

namespace RennoTo.Helper
{
    /// <summary>
    /// イベントハンドラーの操作
    /// </summary>
    public static class EventHandlerHelper
    {
        /// <summary>
        /// target のすべてのイベントから、メソッド名が methodName のハンドラーを外す
        /// （作り直したインスタンスのハンドラーが二重に登録されないようにする）
        /// </summary>
        public static void RemoveEventHandler(object target, string methodName)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            Type type = target.GetType();

            foreach (EventInfo eventInfo in type.GetEvents(flags))
            {
                // フィールドのように宣言したイベントは同名のフィールドにデリゲートを持つ
                var field = type.GetField(eventInfo.Name, flags);
                if (!(field?.GetValue(target) is Delegate handlers))
                {
                    continue;
                }

                foreach (Delegate handler in handlers.GetInvocationList().Where(d => d.Method.Name == methodName))
                {
                    eventInfo.RemoveEventHandler(target, handler);
                }
            }
        }
    }
}
