// Stand-in for the Discuz!NT toolkit (Discuz.Toolkit), written for this project (QuameLor).
// The forum is a separate program that is not rebuilt; filehandle/Forum_DNT.ashx fills these plain classes
// from the forum's REST answers (forums.getIndexList, topics.getList, users.getInfo) and hands them to the
// templates. Only the properties the site sets are here.

namespace Discuz.Toolkit
{
    /// <summary>
    /// 论坛首页的一个版块
    /// </summary>
    public class IndexForum
    {
        public int Fid { get; set; }
        public string Url { get; set; }
        public int Topics { get; set; }
        public int CurTopics { get; set; }
        public int Posts { get; set; }
        public int ParentId { get; set; }
        public string Name { get; set; }
        public int Status { get; set; }
    }

    /// <summary>
    /// 版块中的一个主题
    /// </summary>
    public class ForumTopic
    {
        public int TopicId { get; set; }
        public string Url { get; set; }
        public string Title { get; set; }
        public string Author { get; set; }
        public int AuthorId { get; set; }
        public int ReplyCount { get; set; }
        public int ViewCount { get; set; }
        public string LastPostTime { get; set; }
        public int LastPosterId { get; set; }
    }

    /// <summary>
    /// 论坛用户
    /// </summary>
    public class User
    {
        public int UId { get; set; }
        public string UserName { get; set; }
        public string NickName { get; set; }
        public int SpaceId { get; set; }
        public int Gender { get; set; }
        public int Adminid { get; set; }
        public int GroupId { get; set; }
        public string ExtGroupids { get; set; }
        public string JoinDate { get; set; }
        public string LastIp { get; set; }
        public string LastVisit { get; set; }
        public string LastPost { get; set; }
        public int LastPostid { get; set; }
        public string LastPostTitle { get; set; }
        public int Posts { get; set; }
        public int DigestPosts { get; set; }
        public int OnlineTime { get; set; }
        public int Credits { get; set; }
        public string Email { get; set; }
        public string Birthday { get; set; }
        public int Templateid { get; set; }
        public int Invisible { get; set; }
        public int NewPm { get; set; }
        public int NewPmCount { get; set; }
        public int AccessMasks { get; set; }
        public int OnlineState { get; set; }
        public string Location { get; set; }
        public string Avatar { get; set; }
        public string RealName { get; set; }
    }
}
