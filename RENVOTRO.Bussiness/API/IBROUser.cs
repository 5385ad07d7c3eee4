/*
 * Contract for registering a user record by id, email and nickname.
 */
using System;
using RENVOTRO.Data.Sql;

namespace RENVOTRO.Bussiness.API
{
    public interface IBROUser
    {
        UserInfo AddUser(Guid id, string email, string nickName);
    }
}
