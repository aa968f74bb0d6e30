/*
 * Fetches the GeoCUK project list and keeps the last successful result in a static list shared by
 * every instance in the process. GetData converts each remote project for sending and refreshes
 * the cache on success. When the remote read fails, it rebuilds its output from the cache, so
 * callers keep seeing the previous list. GetCukList hands out the cached list itself, and
 * GeoCukController reads project targets from it.
 */
using System;
using System.Collections.Generic;
using TALTEREL;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using RennoTo.Data;

namespace RennoTo.AwsClientForRm
{
    /// <summary>
    /// CUKプロジェクトリストを取得するクラス
    /// </summary>
    internal sealed class GeoCukProjectListAccessor
    {
        /// <summary>
        /// Static, so an accessor created elsewhere still sees projects stored by an earlier
        /// GetData; it starts empty.
        /// </summary>
        private static List<GeoCukProject> _cukList = new List<GeoCukProject>();
        private IAwsRemoteClientAdapter _client;
        public GeoCukProjectListAccessor(IAwsRemoteClientAdapter client)
        {
            _client = client;
        }

        /// <summary>
        /// CUKプロジェクトリストを取得
        /// </summary>
        /// <returns>CUKプロジェクトリスト（成功時のみ値が格納されている）</returns>
        public List<GeoCukProject> GetCukList()
        {
            // Returns the live cache, not a copy; a later GetData clears and refills this same
            // object.
            return _cukList;
        }

        /// <summary>
        /// CUKプロジェクトリストを取得
        /// </summary>
        /// <param name="lastUpdateDate">最終更新日時</param>
        /// <returns>CUKプロジェクトリストの決められた構造（取得失敗時は前回取得したリストを返す）</returns>
        public ProjectList GetData(string lastUpdateDate)
        {
            List<CukProjectList> remoteInterfaceProjects = new List<CukProjectList>();
            // GeoCUKプロジェクトリストを取得する
            var error = _client.GetGeoCukProjectList(out List<CukProjectList> cukProjectLists);
            List<GeoCukProject> cukProjectList = new List<GeoCukProject>();
            // Success needs both NoError and a non-null list; a successful empty list empties the
            // cache.
            if (error == ErrorId.NoError && cukProjectLists != null)
            {
                remoteInterfaceProjects = cukProjectLists;
                _cukList.Clear();

                foreach (CukProjectList pj in remoteInterfaceProjects)
                {
                    // The same GeoCukProject object goes into both the send list and the cache.
                    var project = new GeoCukProject(pj.ProjectName, pj.LastResult, pj.LastTime, pj.Target,
pj.AdjustmentItems, pj.RecalibComb, pj.ChkMisalignComb, pj.Mode);
                    cukProjectList.Add(project);
                    _cukList.Add(project);
                }
            }
            else
            {
                remoteInterfaceProjects.Clear();
                foreach (var project in _cukList)
                {
                    var geocukProject = new GeoCukProject(project.Name, project.LastResult, project.LastTime, project.Target,
        project.AdjustmentItems, project.RecalibComb, project.ChkMisalignComb, project.Mode);
                    cukProjectList.Add(geocukProject);

                    // Rebuilds entries in the remote format from the cache, so the count below
                    // matches the fallback list.
                    var remoteProject = new CukProjectList();
                    remoteProject.AdjustmentItems = project.AdjustmentItems;
                    remoteProject.ChkMisalignComb = new List<int>(project.ChkMisalignComb);
                    remoteProject.LastResult = project.LastResult;
                    remoteProject.LastTime = project.LastTime;
                    remoteProject.Mode = project.Mode;
                    remoteProject.ProjectName = project.Name;
                    remoteProject.RecalibComb = new List<int>(project.RecalibComb);
                    remoteProject.Target = project.Target;
                    remoteInterfaceProjects.Add(remoteProject);

                }
            }
            var projectListForSend = new GeoCukProjectListForSend(cukProjectList);
            // The count is the number of projects sent, fresh or cached: with three cached
            // projects and a failed read, it is 3.
            return new ProjectList(lastUpdateDate, remoteInterfaceProjects.Count, projectListForSend);
        }
    }
}
