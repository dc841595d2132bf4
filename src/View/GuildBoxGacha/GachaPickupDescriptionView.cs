/*
 * Shows a card's story text and shortens it when it would overflow a box of 4 rows of 16
 * characters. SetUI writes the full story first, splits it on CRLF, and asks CheckIfTruncate
 * whether to cut. CheckIfTruncate takes from TruncateTextAlgorithm the line that starts on or
 * before the last row, and edits that line in the shared array. Only when a cut was made does
 * ReplaceTextAfterTruncate rebuild the text from the edited array.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;

namespace Alice.View.GuildBoxGacha
{
    public class GachaPickupDescriptionView : MonoBehaviour
    {
        #region text truncate consts
        private const int maxLine = 4;
        private const int maxLineChar = 16;
        private const int maxLenght =  maxLine * maxLineChar;
        private const string lastCharacter = "...";
        #endregion

        [SerializeField] private Text descriptionText; //武器説明
        
        /// <summary>
        /// Only CRLF breaks split the story, so a lone LF stays inside a line and is counted as
        /// characters, not as a new row.
        /// </summary>
        private readonly string[] lineDelimiter = new []{"\r\n"};
        
        public void SetUI(CardStoryMstModel cardStoryMstModel)
        {          
            //説明文を表示
            if (descriptionText == null || descriptionText.text == null)
            {
                Debug.LogError( $"{nameof(GachaPickupDescriptionView)} :: {nameof(descriptionText)} is null" );
                return;
            }

            if (cardStoryMstModel == null)
            {
                Debug.LogError( $"{nameof(GachaPickupDescriptionView)} :: {nameof(cardStoryMstModel)} is null" );
                return;
            }
            
            descriptionText.text = cardStoryMstModel.Story;
            
            //文字数、オーバーフローを判定し、あふれる時テキストを省略文字を足す形で短くする
            string[] lines = cardStoryMstModel.Story.Split( lineDelimiter, System.StringSplitOptions.None );
            if ( CheckIfTruncate( lines ) )
            {
                ReplaceTextAfterTruncate( lines );
            }
        }

        /// <summary>
        /// 最後のラインの座標を測定し、最後のラインの終了位置判定、もしすでに最後のラインにいる場合は文字数で判定
        /// </summary>
        private bool CheckIfTruncate( string[] lines )
        {
            TruncateTextAlgorithm( lines, out int lineToTruncateIndex, out int lineToTruncateParagraphPosition  );
            
            if ( lineToTruncateIndex < lines.Length )
            {
                // The room left is 16 characters per row from the line's start row to the end. A
                // line starting on row 3 has 16 * 1 = 16, so a 40-character line is cut to its
                // first 15 characters plus the ellipsis.
                if ( lines[lineToTruncateIndex].Length > maxLineChar * ( maxLine - lineToTruncateParagraphPosition ) )
                {
                    lines[lineToTruncateIndex] =  lines[lineToTruncateIndex].Substring( 0,  maxLineChar * ( maxLine - lineToTruncateParagraphPosition ) - 1 ) + lastCharacter;
                    return true;
                }
                else if ( lineToTruncateIndex != lines.Length - 1 )
                {
                    lines[lineToTruncateIndex] +=  lastCharacter;
                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// A line's start row is its index plus the extra rows of all earlier lines, where each
        /// line adds Length / 17 rows by integer division. For lengths 20, 10 and 40 the rows are
        /// 0, 2 and 3, so index 2 on row 3 is returned. If a line would start past row 3, the
        /// previous line and its row come back instead. If no line reaches row 3, the last line and
        /// its row come back.
        /// </summary>
        private void TruncateTextAlgorithm( string[] lines, out int lineToTruncateIndex, out int lineToTruncateParagraphPosition )
        {
            int totalErrorMargin = 0;
                   
            lineToTruncateIndex = 0;
            lineToTruncateParagraphPosition = 0; //truncate文字の位置
            foreach ( var line in lines )
            {
                var beforeLineToTruncateParagraphPosition = lineToTruncateParagraphPosition; //次のforEachで、実際の位置が現在の位置より小さくならないため
                
                lineToTruncateParagraphPosition = lineToTruncateIndex + totalErrorMargin; //段落を含めて、truncate文章などの位置
                                
                if ( lineToTruncateParagraphPosition == maxLine - 1 ) //もし文字ちょうど最後のラインの終了に達したら
                {
                    return;
                }
                else  if ( lineToTruncateParagraphPosition > maxLine - 1 )
                {
                    lineToTruncateIndex--;
                    lineToTruncateParagraphPosition =
                        beforeLineToTruncateParagraphPosition; //無限ループになるため
                    return; //最後のライン飛ばしたら
                }

                totalErrorMargin += line.Length / (maxLineChar + 1); // 次の足だした文章はもう "\n"で飛ばしたため二マージン計算する
                lineToTruncateIndex++;
            }
            
            lineToTruncateIndex--;
        }

        private void ReplaceTextAfterTruncate( string[] lines )
        {
            // Every line, including any after the cut one, is written back, and each is followed
            // by a newline, the last one too.
            descriptionText.text = string.Empty;
            
            foreach ( var line in lines )
            {
                descriptionText.text += line;
                descriptionText.text += System.Environment.NewLine;
            }         
        }
    }
}
