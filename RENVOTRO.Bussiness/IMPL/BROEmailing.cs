/*
 * SendEmailAccountCreated builds a message body with CreateNewAccountCreated and passes it, with
 * the address, to SendEmail. Each read of Instance returns a new object.
 */
using RENVOTRO.Bussiness.API;
using System.Net.Mail;
using RENVOTRO.Constants;

namespace RENVOTRO.Bussiness.IMPL
{
    public class BROEmailing : BROBase, IBROEmailing
    {
        public static IBROEmailing Instance
        {
            get
            {
                return new BROEmailing();
            }
        }

        public void SendEmail(string emailAddress, string text)
        {
        }

        public void SendEmailAccountCreated(string nickName, string email, string password)
        {
            SendEmail(email, CreateNewAccountCreated(nickName, email, password));
        }



        public string CreateNewAccountCreated(string nickName, string email, string password)
        {
            return string.Empty;
        }
    }
}
