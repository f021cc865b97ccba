/*
 * Keeps the user list and the operation log list as shared static collections and refills them on
 * request through SqliteAssist.
 */
using System.Collections.ObjectModel;


namespace ZentaVio.DAL
{
    public class SqlDataManager
    {
        //用户信息集合
        public static ObservableCollection<UserInfo> UserInfoList { get; set; }

        public SqlDataManager()
        {
        }

        /// <summary>
        /// 获取用户信息集合
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<UserInfo> GetUserInfoList()
        {
            // Clears the shared collection, passes it to SqliteAssist and stores the collection
            // returned, so the property may end up holding a different object. The property must
            // already hold a collection, since Clear is called on it.
            UserInfoList.Clear();
            UserInfoList = SqliteAssist.GetUserInfoList(UserInfoList);
            return UserInfoList;
        }

        //用户操作日志信息集合
        public static ObservableCollection<OperationInfoDetail> OperationInfoDetailList { get; set; }

        /// <summary>
        /// 获取操作日志集合
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<OperationInfoDetail> GetOperationInfoDetailList()
        {
            // An instance method over a static property, so every SqlDataManager instance shares
            // this one log list.
            OperationInfoDetailList.Clear();
            OperationInfoDetailList = SqliteAssist.GetOperationInfoDetail(OperationInfoDetailList);
            return OperationInfoDetailList;
        }
    }
}
