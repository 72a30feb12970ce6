/*
 * Shows Unity log messages in an on-screen scroll list and can mirror them to a file. Log messages
 * may arrive on any thread, so the log callback only formats the text, queues a UI task in a
 * locked TaskSet, and optionally writes to a static file writer under its own lock. Update then
 * drains the queue on the main thread, where each task clones a hidden template Text, stacks it
 * under the previous line and trims the oldest lines that no longer fit. Update also checks for a
 * three-finger vertical swipe that shows or hides the scroll view.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class LogScrollView : MonoBehaviour
{
    /// <summary>
    /// Each entry holds one cloned Text. The list of these is kept in display order, with the
    /// oldest entry at index 0.
    /// </summary>
    private class TextAndLineCount
    {
        public Text m_text;
    }

    private class LogTypeAndStr
    {
        public LogType m_logType = LogType.Log;
        public string m_str = string.Empty;
    }

    /// <summary>
    /// The writer is shared by every instance, and sm_fileWriterLock guards it because log can run
    /// on threads other than the main one.
    /// </summary>
    private static StreamWriter sm_fileWriter = null;
    private static readonly object sm_fileWriterLock = new object();

    public ScrollRect m_logScrollView;
    public RectTransform m_viewportRectTran;
    public RectTransform m_contentRectTran;
    public Text m_logTextTemp;
    public Button m_clearBtn;
    public bool m_isWriteLogToFile = false;
    public bool m_isTrace = false;
    public Color m_logNormalCol = Color.green;
    public Color m_logWarningCol = Color.yellow;
    public Color m_logErrorCol = Color.red;

    /// <summary>
    /// Cached in Awake. The first clone copies this rect's parent, position, size and scale.
    /// </summary>
    private RectTransform m_logTextTempRectTran;
    //保存log错误内容的文本组件和container容器只显示1行时候行数计算
    private List<TextAndLineCount> m_logTextLineCountList = new List<TextAndLineCount>();
    //收到log信息后，更改ui信息的任务队列
    private TaskSet m_taskSet = new TaskSet();

    /// <summary>
    /// Subscribed to logMessageReceivedThreaded, so it must not touch UI objects. It builds the
    /// line as, for example, "Warning : " then the stack trace when m_isTrace is set, then the
    /// message, each ending in a newline.
    /// </summary>
    private void log(string cond, string trace, LogType lt)
    {
        string showStr = lt.ToString() + " : ";
        if (m_isTrace)
        {
            showStr += trace + "\n";
        }
        showStr += cond + "\n";

        LogTypeAndStr typeStr = new LogTypeAndStr();
        typeStr.m_logType = lt;
        typeStr.m_str = showStr;

        // UI work is deferred to Update through the queue, because this callback may run off the
        // main thread.
        TaskSet.TaskAndFunc t = new TaskSet.TaskAndFunc(addLogText, typeStr);
        m_taskSet.appendTask(t);

        if (m_isWriteLogToFile)
        {
            // The lock keeps WriteLine and Flush from interleaving between threads and from racing
            // OnDestroy closing the writer. Flushing each line keeps the file current if the
            // process stops.
            lock (sm_fileWriterLock)
            {
                if (sm_fileWriter != null)
                {
                    sm_fileWriter.WriteLine(showStr);
                    sm_fileWriter.Flush();
                }
                else
                {
                    Debug.LogWarning("sm_fileWriter != null");
                }
            }
        }
    }

    /// <summary>
    /// Runs on the main thread from TaskSet.taskProcess, with the LogTypeAndStr built in log as its
    /// argument.
    /// </summary>
    private void addLogText(object param)
    {
        LogTypeAndStr lts = param as LogTypeAndStr;

        GameObject obj = GameObject.Instantiate(m_logTextTemp.gameObject);
        obj.SetActive(true);

        RectTransform rectTran = obj.GetComponent<RectTransform>();
        Text txtCmp = obj.GetComponent<Text>();
        txtCmp.text = lts.m_str;

        // The clone is placed under the template's parent with the template's transform, so the
        // first line sits where the template sits.
        rectTran.SetParent(m_logTextTempRectTran.parent);
        rectTran.localPosition = m_logTextTempRectTran.localPosition;
        rectTran.sizeDelta = m_logTextTempRectTran.sizeDelta;
        rectTran.localScale = m_logTextTempRectTran.localScale;

        Vector2 size = rectTran.sizeDelta;
        // The height is set to the text's preferred height, so multi-line messages get a taller
        // row.
        size.y = txtCmp.preferredHeight;
        rectTran.sizeDelta = size;

        if (m_logTextLineCountList.Count > 0)
        {
            // Each new line is placed below the previous one by that line's height. For example, a
            // previous line at y = -40 with height 30 puts the new line at y = -70.
            TextAndLineCount lineCount = m_logTextLineCountList[m_logTextLineCountList.Count - 1];
            RectTransform lineRectTran = lineCount.m_text.gameObject.GetComponent<RectTransform>();
            rectTran.localPosition = lineRectTran.localPosition - new Vector3(0f, lineRectTran.sizeDelta.y, 0f);
        }

        TextAndLineCount lcTemp = new TextAndLineCount();
        lcTemp.m_text = txtCmp;

        m_logTextLineCountList.Add(lcTemp);

        switch (lts.m_logType)
        {
            case LogType.Log:
                txtCmp.color = m_logNormalCol;
                break;
            case LogType.Warning:
                txtCmp.color = m_logWarningCol;
                break;
            case LogType.Error:
            case LogType.Exception:
                txtCmp.color = m_logErrorCol;
                break;
            default:
                break;
        }

        // The total height of all lines is compared against the content rect to decide how many
        // old lines to drop.
        float logTextHeight = 0;
        //检查所有文字占用行数
        for (int i = 0; i < m_logTextLineCountList.Count; ++i)
        {
            var tmp = m_logTextLineCountList[i];
            RectTransform lineRectTran = tmp.m_text.gameObject.GetComponent<RectTransform>();
            logTextHeight += lineRectTran.sizeDelta.y;
        }

        //超出滑动窗口的份额需要销毁
        while (logTextHeight > m_contentRectTran.rect.height)
        {
            if (m_logTextLineCountList.Count == 0)
            {
                Debug.LogError("m_logTextLineCountList.Count == 0");
                return;
            }

            //销毁不显示那行
            TextAndLineCount lc = m_logTextLineCountList[0];
            float sizeY = lc.m_text.gameObject.GetComponent<RectTransform>().sizeDelta.y;

            // The oldest line is removed first. Its height comes off the total, so the loop stops
            // once the remaining lines fit within the content height.
            logTextHeight -= sizeY;

            Destroy(lc.m_text.gameObject);

            m_logTextLineCountList.RemoveAt(0);
            //剩下的全部下移
            for (int i = 0; i < m_logTextLineCountList.Count; ++i)
            {
                TextAndLineCount tmp = m_logTextLineCountList[i];
                // Moving every remaining line up by the removed height closes the gap left at the
                // top.
                tmp.m_text.transform.localPosition += new Vector3(0f, sizeY, 0f);
            }
        }

        //显示文字行超出滑动窗口要计算设置滑动条, 如果正在触摸不滑动
        if (logTextHeight > m_viewportRectTran.rect.height && !Input.GetMouseButton(0))
        {
            // This is the position that scrolls the newest line into view. For example, with
            // viewport 400, content 1000 and lines totalling 700, scrollNum is 300 / 600 = 0.5, so
            // y becomes 0.5. A total of 1000 gives y = 0, the bottom.
            float viewH = m_viewportRectTran.rect.height;
            float contentH = m_contentRectTran.rect.height;
            float contentShowH = logTextHeight;
            //行高大于滑动条窗口才要计算滑动条
            if (contentH > viewH)
            {
                //反算滑动条百分百
                float scrollNum = (contentShowH - viewH) / (contentH - viewH);
                Vector2 nPos = m_logScrollView.normalizedPosition;
                nPos.y = 1f - scrollNum;
                m_logScrollView.normalizedPosition = nPos;
            }
        }
    }

    /// <summary>
    /// Destroys every line and scrolls back to the top, where a normalized y of 1 is the top.
    /// </summary>
    private void clearBtn()
    {
        foreach (var tmp in m_logTextLineCountList)
        {
            tmp.m_text.gameObject.transform.SetParent(null);
            Destroy(tmp.m_text.gameObject);
        }

        m_logTextLineCountList.Clear();
        m_logScrollView.normalizedPosition = new Vector2(0f, 1f);
    }

    private void Awake()
    {
        // The template is hidden so that it never shows as a log line itself. Its rect is cached
        // here, before any task clones it.
        m_logTextTemp.gameObject.SetActive(false);
        m_logTextTempRectTran = m_logTextTemp.GetComponent<RectTransform>();
    }

    private void Start()
    {
        // The subscription is made before the writer exists, so a message arriving in between
        // takes the null branch in log.
        Application.logMessageReceivedThreaded += log;

        string logdir = Application.persistentDataPath + "/" + Application.productName + "_log.txt";
        // Only the first instance opens the file. FileMode.Create truncates any earlier log, and
        // FileShare.Read lets other processes read it while it is open. The writer is created even
        // when m_isWriteLogToFile is false.
        if (sm_fileWriter == null)
        {
            FileStream logFileStream = new FileStream(logdir, FileMode.Create, FileAccess.Write, FileShare.Read);
            sm_fileWriter = new StreamWriter(logFileStream, Encoding.UTF8);
        }
        else
        {
            Debug.LogError("创建日志文件失败");
        }

        m_clearBtn.onClick.AddListener(clearBtn);
        m_logScrollView.normalizedPosition = new Vector2(0f, 1f);
    }


    private class TouchInfo
    {
        //第一个点下来pos
        public Touch m_touch;
        public Vector2 m_beganPos = Vector2.zero;
        public Vector2 m_dragVec = Vector2.zero;
        public TouchInfo(Touch t)
        {
            m_touch = t;
        }
    }

    /// <summary>
    /// Holds the touches in progress, keyed by fingerId. Each entry keeps where the finger first
    /// went down and how far it has dragged since.
    /// </summary>
    private Dictionary<int, TouchInfo> m_touchDict = new Dictionary<int, TouchInfo>();

    private void showScrollViewSwitchCtrl()
    {
        touchProcess();
    }

    /// <summary>
    /// A Moved touch updates the drag vector from its began position. A Stationary touch keeps its
    /// last drag vector, and an Ended or Canceled touch drops the finger from the dictionary.
    /// </summary>
    private void touchProcess()
    {
        if(Input.touchCount >= 0)
        {
            for (int i = 0; i < Input.touchCount; ++i)
            {
                Touch touch = Input.GetTouch(i);
                if(touch.phase == TouchPhase.Began)
                {
                    TouchInfo touchInfo = new TouchInfo(touch);
                    touchInfo.m_beganPos = touch.position;
                    m_touchDict[touch.fingerId] = touchInfo;
                }
                else if(touch.phase == TouchPhase.Moved)
                {
                   if(m_touchDict.ContainsKey(touch.fingerId))
                   {
                        TouchInfo touchInfo = m_touchDict[touch.fingerId];
                        touchInfo.m_touch = touch;
                        touchInfo.m_dragVec = touch.position - touchInfo.m_beganPos;
                   }
                }
                else if(touch.phase == TouchPhase.Stationary)
                {
                    continue;
                }
                else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    if(m_touchDict.ContainsKey(touch.fingerId))
                    {
                        m_touchDict.Remove(touch.fingerId);
                    }
                }
            }

            int achieveNum = 0;
            foreach (var tmp in m_touchDict)
            {
                // Screen.height / 3 is integer division. On a 1920-pixel-high screen a finger must
                // have moved more than 640 pixels vertically, up or down.
                if(Mathf.Abs(tmp.Value.m_dragVec.y) > Screen.height / 3)
                {
                    ++achieveNum;
                }
            }

            if(achieveNum >= 3)
            {
                // The dictionary is cleared after the toggle so the same held fingers do not
                // toggle the view back on the next frame; fresh Began touches are needed.
                m_logScrollView.gameObject.SetActive(!m_logScrollView.gameObject.activeInHierarchy);
                m_touchDict.Clear();
                if(m_logScrollView.gameObject.activeInHierarchy)
                {
                    Debug.Log("multiplate touch satisfy, open log view");
                }
                else
                {
                    Debug.Log("multiplate touch satisfy, close log view");
                }
            }
        }
    }

    private void Update()
    {
        showScrollViewSwitchCtrl();
        // Queued log tasks, including those raised by the touch check just above, are applied here
        // on the main thread.
        m_taskSet.taskProcess();
    }

    private void OnDestroy()
    {
        // The handler is removed before the writer is closed, so no new callback can start
        // writing. A callback already inside the lock finishes before the close.
        Application.logMessageReceivedThreaded -= log;
        lock (sm_fileWriterLock)
        {
            if(sm_fileWriter != null)
            {
                sm_fileWriter.Close();
                sm_fileWriter.Dispose();
                sm_fileWriter = null;
            }
        }
    }

    private void OnApplicationQuit()
    {

    }



    /// <summary>
    /// A main-thread work queue: other threads append delegate and argument pairs, and Update runs
    /// and empties them in order.
    /// </summary>
    private class TaskSet
    {
        public delegate void TaskFunc(object param);
        public class TaskAndFunc
        {
            public TaskFunc m_taskFunc;
            public object m_param;

            public TaskAndFunc(TaskFunc func, object param)
            {
                m_taskFunc = func;
                m_param = param;
            }

            public void execute()
            {
                m_taskFunc(m_param);
            }
        }

        private List<TaskAndFunc> m_taskList = new List<TaskAndFunc>();

        public void appendTask(TaskAndFunc taf)
        {
            //处于多线程状态，会出现一个线程读一个线程写导致的数量不一致
            lock (m_taskList)
            {
                m_taskList.Add(taf);
            }
        }

        public void taskProcess()
        {
            // Tasks run while the lock is held, so appends from other threads wait until the batch
            // finishes. Monitor locks are re-entrant, so a task that logs on the main thread
            // appends here during the loop. Because Count is re-read on each pass, that new task
            // also runs before Clear.
            lock (m_taskList)
            {
                if (m_taskList.Count > 0)
                {
                    for (int i = 0; i < m_taskList.Count; ++i)
                    {
                        m_taskList[i].execute();
                    }
                    m_taskList.Clear();
                }
            }
        }
    }
}
