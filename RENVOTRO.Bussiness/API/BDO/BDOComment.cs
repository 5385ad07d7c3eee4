/*
 * Carries one comment on a locality, with its text, insert time and author id, out of the business
 * layer.
 */
using System;

namespace RENVOTRO.Bussiness.API.BDO
{
    public class BDOComment
    {
        public int Id;
        public Guid LocalityRowKey { get; set; }
        public DateTime InsertDate { get; set; }
        public string Text { get; set; }
        public Guid UserId { get; set; }
        public string UserName { get; set; }
    }
}
