/*
 * Sends GeoCUK recalibration and misalignment-check requests to the remote interface, logs
 * failures and reports them as false. Recalibration needs the project's target count. It looks
 * that up by name in the static project list cached by GeoCukProjectListAccessor, so an earlier
 * GetData call must have filled that list or the lookup finds nothing. A private helper fetches
 * the project list straight from the remote interface instead and picks a project by name.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TALTEREL;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using RennoTo.Data;
using RennoTo.Loggers;

namespace RennoTo.AwsClientForRm
{
    /// <summary>
    /// GeoCUKの情報を返却する
    /// </summary>
    internal sealed class GeoCukController
    {
        /// <summary>
        /// Passed as the application identifier on both set requests.
        /// </summary>
        private const int APPLICATION_ID = 3;
        private IAwsRemoteClientAdapter _client;
        public GeoCukController(IAwsRemoteClientAdapter client)
        {
            _client = client;
        }

        /// <summary>
        /// リキャリブ設定
        /// </summary>
        /// <param name="projectName">プロジェクト名</param>
        /// <param name="adjustmentItems">リキャリブの撮影枚数（多い程、安定する）</param>
        /// <returns>設定結果（true:成功,false:失敗）</returns>
        public bool SetGeoCukRecalibration(string projectName, int adjustmentItems)
        {
            // プロジェクトリストからターゲット枚数とミスマッチテーブルを補完する
            var accessor = new GeoCukProjectListAccessor(_client);
            List<GeoCukProject> geoProjectList = accessor.GetCukList();
            CukProjectList cukProject = new CukProjectList();
            // Takes the first project whose name equals projectName exactly (ordinal,
            // case-sensitive); the loop stops at that match.
            for (int i = 0; i < geoProjectList.Count; i++)
            {
                if (geoProjectList[i].Name == projectName)
                {
                    cukProject.AdjustmentItems = geoProjectList[i].AdjustmentItems;
                    // new List<int> copies the combination lists, so later changes to the cached
                    // project do not reach this copy.
                    cukProject.ChkMisalignComb = new List<int>(geoProjectList[i].ChkMisalignComb);
                    cukProject.LastResult = geoProjectList[i].LastResult;
                    cukProject.LastTime = geoProjectList[i].LastTime;
                    cukProject.Mode = geoProjectList[i].Mode;
                    cukProject.ProjectName = geoProjectList[i].Name;
                    cukProject.RecalibComb = new List<int>(geoProjectList[i].RecalibComb);
                    cukProject.Target = geoProjectList[i].Target;
                    break;
                }
            }
            // Only Target is taken from the looked-up project; adjustmentItems comes from the
            // caller. If no name matched, Target keeps whatever value a freshly constructed
            // CukProjectList holds.
            var error = _client.SetGeoCukRecalibration(projectName, APPLICATION_ID, adjustmentItems, cukProject.Target);
            if (error != ErrorId.NoError)
            {
                // The error is logged under the tag SGCK; the misalignment request below logs
                // under the same tag.
                ControlLogger.WriteErrorId(DateTime.Now, "SGCK", error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// ミスマッチ確認設定
        /// </summary>
        /// <param name="projectName">プロジェクト名</param>
        /// <param name="adjustmentItems">リキャリブの撮影枚数（多い程、安定する）</param>
        /// <returns>設定結果（true:成功,false:失敗）</returns>
        public bool SetGeoCukMisalignmentRequest(string projectName, int adjustmentItems)
        {
            var error = _client.SetGeoCukMisalignmentRequest(projectName, APPLICATION_ID, adjustmentItems);
            if (error != ErrorId.NoError)
            {
                ControlLogger.WriteErrorId(DateTime.Now, "SGCK", error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// プロジェクト情報を取得する
        /// </summary>
        private bool TryGetProject(string projectName, out CukProjectList project)
        {
            project = null;

            // The returned error code is ignored; only a null list counts as failure.
            _client.GetGeoCukProjectList(out List<CukProjectList> remoteInterfaceProjects);
            if (remoteInterfaceProjects == null)
            {
                return false;
            }

            // FirstOrDefault yields null when no project has the name, and the next check turns
            // that into false.
            project = remoteInterfaceProjects.Where(p => p.ProjectName == projectName).FirstOrDefault();

            // nullチェック
            if (project == null)
            {
                return false;
            }
            return true;
        }

    }
}
