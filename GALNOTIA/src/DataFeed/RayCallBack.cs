/*
 * Relays login outcomes through one shared instance: callers raise a two-factor prompt or a login
 * success, and subscribers to the matching event receive it.
 */
namespace GALNOTIA.DataFeed
{
    internal class RayCallBack
    {
        private static RayCallBack _instance;

        public event Login2FA TwoFaUpdate;
        public event LoginSuccess LoginSuccessUpdate;

        public static RayCallBack Instance()
        {
            // Created on the first call; later calls return the same object.
            return _instance ?? (_instance = new RayCallBack());
        }

        internal virtual void OnTwoFaUpdate(LoginResponse response)
        {
            // Does nothing when no handler is subscribed.
            TwoFaUpdate?.Invoke(response);
        }

        internal virtual void OnLoginSuccessUpdate()
        {
            LoginSuccessUpdate?.Invoke();
        }
    }
}
