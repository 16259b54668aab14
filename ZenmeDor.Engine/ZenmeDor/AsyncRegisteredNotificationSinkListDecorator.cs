/*
 * Applies the queue-then-deliver behaviour of the shared base to any registered sink list, with no
 * members of its own.
 */
namespace ZenmeDor
{
    public class AsyncRegisteredNotificationSinkListDecorator :
        AsyncRegisteredNotificationSinkListDecoratorBase<IRegisteredNotificationSinkList>
    {

        #region Constructors

        public AsyncRegisteredNotificationSinkListDecorator(IRegisteredNotificationSinkList decoratedSinkList)
            : base(decoratedSinkList)
        {
        }

        #endregion

    }
}
