/*
 * AddUser builds a UserInfo through the lazily created context, sets its id, email and nickname,
 * then adds and saves it and returns the tracked entity. Each read of Instance creates a new
 * object.
 */
using System;
using RENVOTRO.Bussiness.API;
using RENVOTRO.Data.Sql;

namespace RENVOTRO.Bussiness.IMPL
{
    public class BROUser : BROBase, IBROUser
    {
        public static IBROUser Instance
        {
            get
            {
                return new BROUser();
            }
        }

        public UserInfo AddUser(Guid id, string email, string nickName)
        {
            UserInfo userInfo = DbContext.User.CreateObject();
            userInfo.Email = email;
            userInfo.Id = id;
            userInfo.NickName = nickName;

            // uložení

            DbContext.AddToUser(userInfo);
            DbContext.SaveChanges();
            DbContext.AcceptAllChanges();

            return userInfo;
        }
    }
}
