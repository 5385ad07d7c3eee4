/*
 * Contract for sending a plain text email and an account-created notice.
 */
namespace RENVOTRO.Bussiness.API
{
    public interface IBROEmailing
    {
        void SendEmail(string emailAddress, string text);

        void SendEmailAccountCreated(string nickName, string email, string password);
    }
}
