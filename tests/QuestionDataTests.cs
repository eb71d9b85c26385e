/*
 * Fills a QuestionData once with one right and two wrong answers. The test checks that three draws
 * return each answer exactly once, for texts and for pictures, and that over repeated fills every
 * answer sometimes comes first.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class QuestionDataTests
{
    [Fact]
    public void EachFillGivesEveryAnswerOnceAndAnyCanComeFirst()
    {
        var pictures = new[] { "richtig", "falsch1", "falsch2" }.Select(n => new Sprite { name = n }).ToArray();
        var firstTexts = new HashSet<string>();
        var firstPictures = new HashSet<Sprite>();
        // The loop stops once all 3 texts and all 3 pictures have each come first. Otherwise it
        // stops after 200 fills, so the randomness is checked without a fixed seed.
        for (int i = 0; i < 200 && firstTexts.Count + firstPictures.Count < 6; i++) {
            var texts = new QuestionData();
            texts.addData("Frage", null, "richtig", "falsch1", "falsch2");
            var drawnTexts = Enumerable.Range(0, 3).Select(_ => texts.getRandomAnswerText()).ToList();
            Assert.Equal(new[] { "falsch1", "falsch2", "richtig" }, drawnTexts.OrderBy(t => t));
            firstTexts.Add(drawnTexts[0]);

            var pics = new QuestionData();
            pics.addData("Frage", null, pictures[0], pictures[1], pictures[2]);
            var drawnPictures = Enumerable.Range(0, 3).Select(_ => pics.getRandomAnswerPic()).ToList();
            Assert.Equal(pictures.OrderBy(p => p.name), drawnPictures.OrderBy(p => p.name));
            firstPictures.Add(drawnPictures[0]);
        }
        Assert.Equal(3, firstTexts.Count);
        Assert.Equal(3, firstPictures.Count);
    }
}
