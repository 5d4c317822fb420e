/*
 * Lays out a stack of UI windows held in the shared model. DistributeWindows gives panel depths in
 * list order, then scales, offsets, fades and sets colliders for each window counted back from the
 * front, using DOTween when the model allows animations. SortVisibility toggles one window,
 * decides which window becomes front and reports the changes. ApplyVisible then moves that window
 * to the end of the list, or removes it and fades it out. totalDepth_ and panelsSort_ are working
 * state shared by the depth helpers during one DistributeWindows pass.
 */
using SolleTo.Utils.Unity;
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace WindowsModule
{
    internal class WindowsManagerView
    {
        private WindowsManagerModel model_;
        /// <summary>
        /// Scratch list reused by SortInnerWindowPanels for sorting child panels; it is emptied
        /// again at the end of each call.
        /// </summary>
        private List<UIPanel> panelsSort_;

        /// <summary>
        /// Running depth counter: reset to 301 at the start of each DistributeWindows pass and
        /// advanced by SortPanels as each window claims its depth range.
        /// </summary>
        private int totalDepth_;

        internal WindowsManagerView(WindowsManagerModel model)
        {
            model_ = model;
            panelsSort_ = new List<UIPanel>();
        }

        /// <summary>
        /// Returns the depth value reserved just before the last window in the list is sorted; that
        /// window's panel then gets at least one more. Example: a single window with minimumDepth 0
        /// gives result 301 and panel depth 302.
        /// </summary>
        internal int DistributeWindows(GameWindow actualWindow, bool wasVisible)
        {
            totalDepth_ = 301;
            int result = totalDepth_;
            for (int i = 0; i < model_.Windows.Count; i++)
            {
                bool frontWindow = i == 0;
                if (i == model_.Windows.Count - 1)
                {
                    result = totalDepth_;
                    totalDepth_++;
                }
                // Depths are assigned in list order, while the visual pass below walks back from
                // FrontWindowIndex, so the two use different indices.
                SortPanels(model_.Windows[i]);
                GameWindow window = model_.Windows[model_.FrontWindowIndex - i];
                window.Conteiner.SetActive(true);
                UIPanel panel = window.Hierarchy.panel;
                // Only the front window keeps its colliders on, so background windows do not take
                // input.
                GameObjectUtils.SwitchColliders(window.Hierarchy.gameObject, frontWindow);
                // A window that is just being shown starts at scale 1.2 and fully transparent, so
                // it animates into place.
                if (window == actualWindow && !wasVisible)
                {
                    panel.transform.localScale = Vector3.one + Vector3.one * 0.2f;
                    panel.alpha = 0f;
                }
                // The running tween is killed first so the new layout does not fight an older
                // animation on the same panel.
                if (window.tween != null)
                {
                    window.tween.Kill(false);
                }
                if (window.Hierarchy.envelopContent.enabled)
                {
                    window.Hierarchy.envelopContent.Execute();
                }
                // Each step back shrinks by 0.2, rises by 150 units and loses 0.3 alpha: for i = 2
                // the scale is 0.6, the y offset 300 and the alpha Initial.alpha minus 0.6.
                Vector3 scale = Vector3.one - Vector3.one * 0.2f * i;
                Vector3 position = window.Initial.position + new Vector3(0f, 150 * i, 0f);
                float alpha = window.Initial.alpha - 0.3f * i;
                // Heavy windows behind the front are switched off instead of being laid out.
                if (!frontWindow && window.HeavyGraphics)
                {
                    window.Conteiner.SetActive(false);
                }
                else if (model_.allowAnimations)
                {
                    // Scale, position and alpha run in parallel from time 0. The completion
                    // callback fires at animationTime, and the sequence is stored so the next pass
                    // can kill it.
                    Sequence sequence = DOTween.Sequence();
                    sequence.Insert(0f, DOTween.To(() => panel.transform.localScale, delegate(Vector3 s)
                    {
                        panel.transform.localScale = s;
                    }, scale, model_.animationTime));
                    sequence.Insert(0f, DOTween.To(() => panel.transform.localPosition, delegate(Vector3 s)
                    {
                        panel.transform.localPosition = s;
                    }, position, model_.animationTime));
                    sequence.Insert(0f, DOTween.To(() => panel.alpha, delegate(float a)
                    {
                        panel.alpha = a;
                    }, alpha, model_.animationTime));
                    sequence.InsertCallback(model_.animationTime, new TweenCallback(window.InvokeAnimationCompleted));
                    sequence.Play();
                    window.tween = sequence;
                }
                else
                {
                    // Without animations the target values apply at once and no completion
                    // callback is raised.
                    panel.transform.localScale = scale;
                    panel.transform.localPosition = position;
                    panel.alpha = alpha;
                }
            }
            return result;
        }

        /// <summary>
        /// Toggles actualWindow: hides it if it is the front window, otherwise shows it and makes
        /// it front, also hiding the current front when both share an exclusive group other than
        /// None. Returns the visibility actualWindow had before the call.
        /// </summary>
        internal bool SortVisibility(GameWindow actualWindow)
        {
            GameWindow gameWindow = (model_.Windows.Count <= 0) ? null : model_.Windows[model_.FrontWindowIndex];
            bool visible = actualWindow.Visible;
            bool frontWasVisible = gameWindow != null && gameWindow.Visible;
            if (gameWindow == actualWindow)
            {
                actualWindow.Visible = false;
                // The window below the front, if there is one, is told it is now front.
                GameWindow nextFrontWindow = (model_.Windows.Count <= 1) ? null : model_.Windows[model_.FrontWindowIndex - 1];
                if (nextFrontWindow != null)
                {
                    nextFrontWindow.ReportIsFrontChanged(true);
                }
            }
            else if (gameWindow != null && gameWindow.ExclusiveGroup != WindowExclusiveGroup.None &&
                     gameWindow.ExclusiveGroup == actualWindow.ExclusiveGroup)
            {
                actualWindow.Visible = true;
                gameWindow.Visible = false;
                ChangeFront(gameWindow, actualWindow);
            }
            else
            {
                actualWindow.Visible = true;
                ChangeFront(gameWindow, actualWindow);
            }
            // The old front needs a report and re-layout only when the exclusive-group branch
            // changed its visibility.
            if (gameWindow != null && gameWindow != actualWindow && frontWasVisible != gameWindow.Visible)
            {
                gameWindow.ReportViewChanged();
                ApplyVisible(gameWindow);
            }
            if (visible != actualWindow.Visible)
            {
                actualWindow.ReportViewChanged();
            }
            // Applied every time, even with no change, so a window that stays visible is still
            // moved to the end of the list.
            ApplyVisible(actualWindow);
            return visible;
        }

        /// <summary>
        /// Keeps the list in step with Visible. A visible window is removed and re-added so it sits
        /// last with no duplicate. A hidden one leaves the list, and its panel fades to alpha 0
        /// before its container is deactivated.
        /// </summary>
        private void ApplyVisible(GameWindow actualWindow)
        {
            if (actualWindow.Visible)
            {
                if (model_.Windows.Contains(actualWindow))
                {
                    model_.Windows.Remove(actualWindow);
                }
                model_.Windows.Add(actualWindow);
            }
            else
            {
                model_.Windows.Remove(actualWindow);
                if (actualWindow.tween != null)
                {
                    actualWindow.tween.Kill(false);
                }
                UIPanel panel = actualWindow.Hierarchy.panel;
                if (model_.allowAnimations)
                {
                    actualWindow.tween = DOTween.To(() => panel.alpha, delegate(float a)
                    {
                        panel.alpha = a;
                    }, 0f, model_.animationTime).OnComplete(delegate
                    {
                        HandleTweenComplete(actualWindow);
                    });
                }
                else
                {
                    panel.alpha = 0f;
                    actualWindow.Conteiner.SetActive(false);
                }
            }
        }

        private void ChangeFront(GameWindow frontWindow, GameWindow actualWindow)
        {
            if (frontWindow != null)
            {
                frontWindow.ReportIsFrontChanged(false);
            }
            if (actualWindow != null)
            {
                actualWindow.ReportIsFrontChanged(true);
            }
        }

        /// <summary>
        /// Runs when the fade-out ends; the null checks cover a window or container that no longer
        /// exists by then.
        /// </summary>
        private void HandleTweenComplete(GameWindow actualWindow)
        {
            if (actualWindow != null && actualWindow.Conteiner != null)
            {
                actualWindow.Conteiner.SetActive(false);
            }
        }

        /// <summary>
        /// Gives the root panel the current depth, raised to minimumDepth if lower, and the child
        /// panels the depths above it. totalDepth_ then moves past them by the number of panels
        /// found plus one.
        /// </summary>
        private void SortPanels(GameWindow window)
        {
            UIPanel panel = window.Hierarchy.panel;
            if (totalDepth_ < window.minimumDepth)
            {
                totalDepth_ = window.minimumDepth;
            }
            panel.depth = totalDepth_;
            UIPanel[] componentsInChildren = GameObjectUtils.GetComponentsInChildren<UIPanel>(window.Hierarchy.gameObject, false);
            SortInnerWindowPanels(componentsInChildren, panel, panel.depth);
            totalDepth_ += componentsInChildren.Length + 1;
        }

        /// <summary>
        /// Renumbers panels to consecutive depths from depth + 1, ordered by their current depth so
        /// relative stacking is kept. exclude is skipped so the root panel keeps its own depth.
        /// Example: children at depths 5 and 2 under a root at 301 become 303 and 302.
        /// </summary>
        private void SortInnerWindowPanels(UIPanel[] panels, UIPanel exclude, int depth)
        {
            if (panels != null && panels.Length > 0)
            {
                int placed = 0;
                panelsSort_.AddRange(panels);
                panelsSort_.Sort(ComparePanels);
                for (int i = 0; i < panelsSort_.Count; i++)
                {
                    if (panelsSort_[i] != exclude)
                    {
                        panelsSort_[i].depth = depth + ++placed;
                    }
                }
                panelsSort_.Clear();
            }
        }

        private int ComparePanels(UIPanel a, UIPanel b)
        {
            return a.depth.CompareTo(b.depth);
        }
    }
}
